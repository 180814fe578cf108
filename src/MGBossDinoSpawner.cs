/*
 * Runs a boss level: it spawns one boss dino picked by the stored "MGLevel" value and tops up
 * flying dinos one per frame up to a cap. It also runs a repeating cycle that flags two random
 * flyers to attack, watches for the boss's death or the player's death, and turns kills,
 * headshots, drop items and remaining health into persistent cash. Update reads
 * MGBossScript.Health and the static playercontroller.PlayerDied, then schedules LevelComplete or
 * LevelFailed with Invoke. The Add*Score methods raise UpdatedValue, and Update then counts the
 * shown score up toward it. The static counters are reset in Start and read by the score methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MGBossDinoSpawner : MonoBehaviour
{
    public GameObject[] DinoSpawnPoints;
    public GameObject[] FlyDinoSpawnPoints;
    /// <summary>
    /// Indexed 0 to 4 for levels 4, 8, 12, 16 and 20, paired with DinoFaces at the same index.
    /// </summary>
    public GameObject[] BossDino;
    public GameObject FlyDino;
    public GameObject Money;
    public GameObject DropItem;
    public GameObject FlyingWarning;
    private GameObject TempBoss;
    private MGBossScript mGBossScript;
    private playercontroller Playercontroller;
    /// <summary>
    /// GameOver latches as soon as either outcome is scheduled, so each Invoke happens once.
    /// FlyWarningOnce keeps a second warning from starting while one is still on screen.
    /// </summary>
    public bool GameOver, FlyWarningOnce;
    /// <summary>
    /// TotalFlyDinoAtATime caps how many flyers SpwanFlyDino creates. It is also the range for the
    /// two attack indices, so those indices can only reach flyers already in FlyDinoList.
    /// </summary>
    public int CurrentLevel, TotalFlyDinoAtATime, DinoKillReward, HeadShotReward;
    public float BossDinoHealth;
    /// <summary>
    /// These are static, so their values would survive a scene reload; Start zeroes them for each
    /// level.
    /// </summary>
    public static int CLevelFlyDino, DinoKilled, HeadShot, DropItemCount;
    private bool FlyCanAttack;
    /// <summary>
    /// Seconds of pause before the next attack window. The first window opens after 20 seconds.
    /// </summary>
    float timer = 20;
    private bool LevelFailedBool;
    private int RandA, RandB;

    public List<GameObject> FlyDinoList = new List<GameObject>();
    int DropItemReward;
    /// <summary>
    /// UpdatedValue is the target score and CurrentValue is the number shown while it counts up.
    /// </summary>
    int UpdatedValue, CurrentValue;
    [Header("Game UI")]
    public Sprite[] DinoFaces;
    public Image DinoFaceShowImage;
    public Slider PlayerHealthSlider, PlayerHealth2ndSlider;
    public Text cashText, DropItemCashText;
    public Text LevelCompleteScroeText, LevelFailedScroeText;
    public Text DinoKilledRewardText, HeadShotRewardText, DropItemRewardText, HealthBonusRewardText;
    public Text LFHealthBonusRewardText, LFDropItemRewardText, LFHeadShotRewardText, LFDinoKilledRewardText;
    public GameObject LevelCompletePanel, LevelFailedPanel, MainPanel, CashText;
    public AudioSource MusicAudioSource;
    public AudioSource SoundAudioSource;
    public static bool NextButtonClick;
    void Start()
    {
        //Sound Volume Setting
        MusicAudioSource = GetComponent<AudioSource>();
        MusicAudioSource.ignoreListenerVolume = true;
        // ignoreListenerVolume makes the music follow only the stored "Music" setting and not the
        // AudioListener volume.
        MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");


        Playercontroller = FindObjectOfType<playercontroller>();
        // Drawn once before the switch; only levels 8 to 20 use it.
        int point = Random.Range(0, DinoSpawnPoints.Length);
        switch (PlayerPrefs.GetInt("MGLevel"))
        {
            case 4:
                // Level 4 always uses spawn point 1. Later levels take position and rotation from
                // one randomly chosen point.
                TempBoss = Instantiate(BossDino[0], DinoSpawnPoints[1].transform.position,
                  DinoSpawnPoints[1].transform.rotation);
                DinoFaceShowImage.sprite = DinoFaces[0];
                DropItemReward = 8;
                DinoKillReward = 200;
                HeadShotReward = 2;
                break;
            case 8:
                TempBoss = Instantiate(BossDino[1], DinoSpawnPoints[point].transform.position,
                       DinoSpawnPoints[point].transform.rotation);
                DinoFaceShowImage.sprite = DinoFaces[1];
                DropItemReward = 8;
                DinoKillReward = 300;
                HeadShotReward = 2;
                break;
            case 12:
                TempBoss = Instantiate(BossDino[2], DinoSpawnPoints[point].transform.position,
                       DinoSpawnPoints[point].transform.rotation);
                DinoFaceShowImage.sprite = DinoFaces[2];
                DropItemReward = 10;
                DinoKillReward = 400;
                HeadShotReward = 3;
                break;
            case 16:
                TempBoss = Instantiate(BossDino[3], DinoSpawnPoints[point].transform.position,
                       DinoSpawnPoints[point].transform.rotation);
                DinoFaceShowImage.sprite = DinoFaces[3];
                DropItemReward = 10;
                DinoKillReward = 500;
                HeadShotReward = 3;
                break;
            case 20:
                TempBoss = Instantiate(BossDino[4], DinoSpawnPoints[point].transform.position,
                       DinoSpawnPoints[point].transform.rotation);
                DinoFaceShowImage.sprite = DinoFaces[4];
                DropItemReward = 10;
                DinoKillReward = 600;
                HeadShotReward = 3;
                break;
        }

        mGBossScript = TempBoss.GetComponent<MGBossScript>();
        // Chained assignment sets all four shared counters to 0.
        CLevelFlyDino = DinoKilled = HeadShot = DropItemCount = 0;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("MG Boss Start", PlayerPrefs.GetInt("MGLevel"));
        UnityEngine.Analytics.Analytics.CustomEvent("MG Boss Level Start", parameters);
    }

    void Update()
    {
        // The boss check runs first, so if the boss and the player die in the same frame, GameOver
        // is already set and the fail branch is skipped.
        if (mGBossScript.Health <= 0 && !GameOver)
        {
            Invoke("LevelComplete", 3);
            GameOver = true;

        }
        if (playercontroller.PlayerDied && !GameOver)
        {
            Invoke("LevelFailed", 2);
            LevelFailedBool = true;
            GameOver = true;
        }

        // Spawns one flyer per frame until the counter reaches the cap. For example, a cap of 4
        // fills in the first four frames, and no more spawn while the counter stays there.
        if (CLevelFlyDino < TotalFlyDinoAtATime)
        {

            SpwanFlyDino();
        }

        // Two-phase cycle: count down timer while FlyCanAttack is false, then count down flytimer
        // for the attack window.
        if (!FlyCanAttack)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                // Draws two different indices in [0, TotalFlyDinoAtATime). With a cap of 4 this
                // gives a pair such as (1, 3).
                do
                {
                    RandA = Random.Range(0, TotalFlyDinoAtATime);
                    RandB = Random.Range(0, TotalFlyDinoAtATime);

                } while (RandA == RandB);

                // Only flyers at the two chosen indices are flagged. One that is already attacking
                // is left as it is.
                for (int i = 0; i < FlyDinoList.Count; i++)
                {

                    if (RandA == i)
                    {
                        var Fly = FlyDinoList[i];
                        if (!Fly.GetComponent<MGFlyBossLevel>().IAmAttack)
                        {
                            Fly.GetComponent<MGFlyBossLevel>().IAmAttack = true;
                        }
                    }
                    if (RandB == i)
                    {
                        var Fly = FlyDinoList[i];
                        if (!Fly.GetComponent<MGFlyBossLevel>().IAmAttack)
                        {
                            Fly.GetComponent<MGFlyBossLevel>().IAmAttack = true;
                        }
                    }
                }

                // The integer Random.Range excludes its maximum, so the attack window lasts 2 or 3
                // seconds. The pause set below is always 3.
                flytimer = Random.Range(2, 4);
                // The warning is shown only when none is showing and the boss is not in its chase
                // mode.
                if (!FlyWarningOnce && !mGBossScript.Attack)
                {
                    StartCoroutine(FlyingWarningShowFnc());
                    FlyWarningOnce = true;
                }
                FlyCanAttack = true;
            }
        }
        else
        {
            flytimer -= Time.deltaTime;
            if (flytimer <= 0)
            {

                timer = Random.Range(3, 4);
                FlyCanAttack = false;
            }
        }
        // Keeps counting while the shown score is below the target.
        if (UpdatedValue > CurrentValue)
        {
            UpdateText();
        }
    }

    /// <summary>
    /// Each flyer goes to a random flyer spawn point and is added to FlyDinoList, so the attack
    /// selection can find it by index.
    /// </summary>
    private void SpwanFlyDino()
    {

        int point = Random.Range(0, FlyDinoSpawnPoints.Length);
        GameObject TempFly = Instantiate(FlyDino, FlyDinoSpawnPoints[point].transform.position,
            FlyDinoSpawnPoints[point].transform.rotation);
        FlyDinoList.Add(TempFly);
        CLevelFlyDino++;

    }
    float flytimer;
    /// <summary>
    /// The warning shows for 5 seconds, then plays its fade-off animation. After 15 more seconds it
    /// is hidden and FlyWarningOnce clears, so the next window can show it again.
    /// </summary>
    IEnumerator FlyingWarningShowFnc()
    {
        FlyingWarning.SetActive(true);
        yield return new WaitForSeconds(5);
        FlyingWarning.GetComponent<Animator>().Play("FlyingWarningTextOff");

        yield return new WaitForSeconds(15);
        FlyingWarning.SetActive(false);
        FlyWarningOnce = false;
    }
    void LevelComplete()
    {
        LevelCompletePanel.SetActive(true);

        // The extra 1 counts the boss itself along with the other dinos killed.
        PlayerPrefs.SetInt("DinoKillCount", PlayerPrefs.GetInt("DinoKillCount") + DinoKilled + 1);
        // Unlocks the next level only when the unlock level is below 20 and not above the level
        // just played. With unlock 8 and level 8 it becomes 9; replaying level 4 with unlock 9
        // changes nothing.
        if (PlayerPrefs.GetInt("MGLevelUnlock") < 20 && PlayerPrefs.GetInt("MGLevelUnlock") <= PlayerPrefs.GetInt("MGLevel"))
        {
            PlayerPrefs.SetInt("MGLevelUnlock", PlayerPrefs.GetInt("MGLevelUnlock") + 1);
        }

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("MG Boss Complete ", PlayerPrefs.GetInt("MGLevel"));
        UnityEngine.Analytics.Analytics.CustomEvent("MG Boss Level Complete", parameters);

        // The 6-second delay lets the panel show before time is frozen.
        Invoke("TimeScaleChange", 6);
    }
    void LevelFailed()
    {
        LevelFailedPanel.SetActive(true);
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("MG Boss Failed ", PlayerPrefs.GetInt("MGLevel"));
        UnityEngine.Analytics.Analytics.CustomEvent("MG Boss Level Failed", parameters);
        Invoke("TimeScaleChange", 6);
    }

    void TimeScaleChange()
    {
        Time.timeScale = 0;
    }

    #region UI_FUNCTIONS

    /// <summary>
    /// Adds 1000 points per second of frame time and clamps at the target. At about 60 fps this is
    /// (int)16.67 = 16 per frame. Both the complete and failed panels get the same text.
    /// </summary>
    void UpdateText()
    {
        CurrentValue += (int)(1000 * Time.deltaTime);
        if (CurrentValue > UpdatedValue)
        {
            CurrentValue = UpdatedValue;
        }
        LevelCompleteScroeText.text = LevelFailedScroeText.text = CurrentValue.ToString("0");
    }
    public void AddKillScore()
    {

        // Kill cash is DinoKilled times DropItemReward halved with integer division, and
        // DinoKillReward is added only when the level was not failed. At level 12 with 5 kills: 5
        // * 10 / 2 = 25, plus 400 = 425.
        var temp = (LevelFailedBool) ? (DinoKilled * DropItemReward / 2) : (DinoKilled * DropItemReward / 2) + DinoKillReward;
        UpdatedValue += temp;
        // Cash is written to PlayerPrefs straight away, apart from the animated counter.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + temp);
        LFDinoKilledRewardText.text = DinoKilledRewardText.text = temp.ToString();
    }
    public void AddHeadShotScore()
    {

        // At level 8, 7 headshots give 7 * 2 = 14.
        var temp = HeadShot * HeadShotReward;
        UpdatedValue += temp;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + temp);
        LFHeadShotRewardText.text = HeadShotRewardText.text = temp.ToString();
    }
    public void AddDropItemScore()
    {

        // Integer division: 3 drop items at level 4 give 3 * 8 / 2 = 12.
        var temp = DropItemCount * DropItemReward / 2;
        UpdatedValue += temp;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + temp);
        LFDropItemRewardText.text = DropItemRewardText.text = temp.ToString();
    }
    public void AddPlayerHealthScore()
    {
        // One tenth of the player's hitpoints, truncated: 750 hitpoints gives (int)(0.75 * 100) =
        // 75.
        var temp = (int)((Playercontroller.hitpoints / 1000f) * 100);
        UpdatedValue += temp;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + temp);
        LFHealthBonusRewardText.text = HealthBonusRewardText.text = temp.ToString();
    }
    #endregion

    /// <summary>
    /// The time scale is restored first because a pause or the end of the level leaves it at 0,
    /// which would carry into the loaded scene.
    /// </summary>
    public void MainMenuFnc()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    public void ButtonclickSound()
    {
        SoundAudioSource.Play();
    }

    public void PauseButtonFnc()
    {
        Time.timeScale = 0;
    }
    public void ResumeFnc()
    {
        Time.timeScale = 1;
    }

    public void RestartButtonFnc()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    /// <summary>
    /// The static flag is set before the load, so it is still set after scene 1 loads.
    /// </summary>
    public void NextButtonClickFnc()
    {
        NextButtonClick = true;
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// The second health bar follows the main one half a second later, which leaves a trailing bar
    /// after each hit.
    /// </summary>
    public void Changehealthslidervalue()
    {
        StartCoroutine(ChangeSliderValue());
    }
    IEnumerator ChangeSliderValue()
    {
        yield return new WaitForSeconds(.5f);
        PlayerHealth2ndSlider.value = PlayerHealthSlider.value;
    }
    /// <summary>
    /// Shows a floating "+ 1" to "+ 3" popup; the integer Random.Range excludes 4. Passing false to
    /// SetParent keeps its local layout under MainPanel. It is removed after 3.4 seconds, and the
    /// cashText field now points at this latest popup.
    /// </summary>
    public void MakeCash()
    {
        var Temp = Instantiate(CashText);
        cashText = Temp.GetComponentInChildren<Text>();
        cashText.text = "+ " + Random.Range(1, 4);
        Temp.transform.SetParent(MainPanel.transform, false);
        Destroy(Temp, 3.4f);
    }
    /// <summary>
    /// Same popup pattern, showing this level's DropItemReward and removed after 2.22 seconds.
    /// </summary>
    public void MakeDropItemFnc()
    {
        var Temp = Instantiate(DropItem);
        DropItemCashText = Temp.GetComponentInChildren<Text>();
        DropItemCashText.text = "Drop Cash +" + DropItemReward.ToString();
        Temp.transform.SetParent(MainPanel.transform, false);
        Destroy(Temp, 2.22f);
    }
}
