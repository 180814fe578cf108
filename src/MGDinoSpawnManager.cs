/*
 * Runs a wave-based level. Start reads the chosen level from the PlayerPrefs key MGLevel and picks
 * that level's wave list, enemy health and per-item rewards. Update then spawns the next wave two
 * seconds after AliveEnemies reaches zero, and once every wave is used it shows the complete
 * panel. Enemy scripts report back through the static counters AliveEnemies, DinoKilled, HeadShot
 * and DropItemCount; the Add...Score methods multiply these by the rewards, add them to the saved
 * TotalCash and feed an on-screen score that Update animates. Win and loss both end by freezing
 * Time.timeScale, and the button methods set it back to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;

public class MGDinoSpawnManager : MonoBehaviour {






    /// <summary>
    /// Indexed by CurrentLevel, not by the MGLevel number. The highest index Start maps to is 14,
    /// so this array needs at least 15 entries.
    /// </summary>
    public LevelWavesDetails[] LevelDetails;
    [Header("========================================================================================================================================")]

    public GameObject[] DinoSpawnPoints;

    public GameObject[] FlyDinoSpawnPoints;

    /// <summary>
    /// Index into LevelDetails. It stays 0 when MGLevel is not one of the values listed in Start.
    /// </summary>
    int CurrentLevel;

    int TotalWaves;
    /// <summary>
    /// Number of waves already spawned. It is also the target the progress bar climbs toward, and
    /// the wave index SpawnWave reads before Update increments it.
    /// </summary>
    public int WaveCount = 0;
    /// <summary>
    /// UpdatedValue is the score total reached so far. CurrentValue is the number currently shown,
    /// which UpdateText moves up toward UpdatedValue.
    /// </summary>
    public int UpdatedValue = 0;
    public int CurrentValue = 0;



    public  int DinoKillReward = 0;
    public int HeadShotReward = 0;
    public int DropItemReward = 0;


    /// <summary>
    /// Static so enemy scripts can change it without a reference. SpawnWave adds one per spawned
    /// enemy and a dying enemy subtracts one. Static fields outlive scene loads, which is why Start
    /// resets them.
    /// </summary>
    public static int AliveEnemies;

    public static int DinoKilled;

    public static int HeadShot;
    public static int DropItemCount;
    public static bool NextButtonClick;

    public Slider LevelProgressBar;
    public Text LevelCompleteScroeText;
    public Text LevelFailedScoreText;

    public Text DinoKilledRewardText;
    public Text HeadShotRewardText;
    public Text DropItemRewardText;
    public Text HealthBonusRewardText;



    public Text LFDinoKilledRewardText;
    public Text LFHeadShotRewardText;
    public Text LFDropItemRewardText;
    public Text LFHealthBonusRewardText;
    public GameObject LevelCompletePanel;

    public GameObject LevelFailedPanel;

    public GameObject FlyingWarning;




    public bool GameOver;
    public bool FlyWarningOnce;
    /// <summary>
    /// Health given to every spawned enemy. The 1000 default applies only when Start's switch
    /// matches no case.
    /// </summary>
    float Health = 1000.0f;


    playercontroller Playercontroller;

    public float timer = 2.0f;



    /// <summary>
    /// Static and not reset in Start, so once set it stays true across scene reloads for the rest
    /// of the session.
    /// </summary>
    public static bool m_firstDino = false;
    void Start()
    {
        AliveEnemies = HeadShot = DinoKilled = UpdatedValue = CurrentValue = DropItemReward = HeadShotReward = DinoKillReward = DropItemCount = 0;
        Playercontroller = FindObjectOfType<playercontroller>();
        // Maps MGLevel to a LevelDetails index, an enemy health and three rewards. The values 4,
        // 8, 12 and 16, and anything above 19, match no case: they leave index 0, health 1000 and
        // all three rewards at 0 from the reset above.
        switch (PlayerPrefs.GetInt("MGLevel"))
        {
            case 1:
                CurrentLevel = 0;
               
                DinoKillReward = 5;
                DropItemReward = 5;
                HeadShotReward = 3;
                Health = 500.0f;
                break;
            case 2:
                CurrentLevel = 1;
                Health = 500.0f;
                DinoKillReward = 10;
                DropItemReward = 5;
                HeadShotReward = 3;
                break;
            case 3:
                CurrentLevel = 2;
                Health = 700.0f;
                DinoKillReward = 10;
                DropItemReward = 6;
                HeadShotReward = 4;
                break;
            case 5:
                CurrentLevel = 3;
                Health = 700.0f;
                DinoKillReward = 12;
                DropItemReward = 7;
                HeadShotReward = 5;
                break;
            case 6:
                CurrentLevel = 4;
                Health = 900.0f;
                DinoKillReward = 14;
                DropItemReward = 8;
                HeadShotReward = 5;
                break;
            case 7:
                CurrentLevel = 5;
                Health = 900.0f;
                DinoKillReward = 15;
                DropItemReward = 8;
                HeadShotReward = 6;
                break;
            case 9:
                CurrentLevel = 6;
                Health = 1100.0f;
                DinoKillReward = 16;
                DropItemReward = 9;
                HeadShotReward = 7;
                break;
            case 10:
                CurrentLevel = 7;
                Health = 1100.0f;
                DinoKillReward = 17;
                DropItemReward = 9;
                HeadShotReward = 8;
                break;
            case 11:
                CurrentLevel = 8;
                Health = 1300.0f;
                DinoKillReward = 18;
                DropItemReward = 10;
                HeadShotReward = 8;
                break;
            case 13:
                CurrentLevel = 9;
                Health = 1300.0f;
                DinoKillReward = 19;
                DropItemReward = 10;
                HeadShotReward = 8;
                break;
            case 14:
                CurrentLevel = 10;
                Health = 1500.0f;
                DinoKillReward = 20;
                DropItemReward = 11;
                HeadShotReward = 9;
                break;
            case 15:
                CurrentLevel = 11;
                Health = 1500.0f;
                DinoKillReward = 21;
                DropItemReward = 11;
                HeadShotReward = 10;
                break;
            case 17:
                CurrentLevel = 12;
                Health = 1700.0f;
                DinoKillReward = 22;
                DropItemReward = 12;
                HeadShotReward = 10;
                break;
            case 18:
                CurrentLevel = 13;
                Health = 1700.0f;
                DinoKillReward = 23;
                DropItemReward = 13;
                HeadShotReward = 11;
                break;
            case 19:
                CurrentLevel = 14;
                Health = 1900.0f;
                DinoKillReward = 24;
                DropItemReward = 14;
                HeadShotReward = 12;
                break;
        }
        // The slider's maximum equals the level's wave count, so a full bar means every wave has
        // spawned.
        TotalWaves = LevelDetails[CurrentLevel].LevelWaves.Length;
        LevelProgressBar.maxValue = TotalWaves;
        string EventName = "MG Mini Level Start";
        Analytics.CustomEvent(EventName, new Dictionary<string, object>
        {
            { "MG Mini Level Start " ,PlayerPrefs.GetInt("MGLevel")},

        });
    }



    void Update()
    {
        // GameOver makes sure the failed panel is scheduled once, two seconds after death, rather
        // than on every frame. It also blocks the completion branch below.
        if (playercontroller.PlayerDied && !GameOver)
        {
            Invoke("LevelFailedFnc", 2);
            GameOver = true;

        }
        // The two-second gap between waves runs only while no enemy is alive. When it expires,
        // either the next wave spawns (SpawnWave re-arms the timer) or, after the last wave, the
        // complete panel is scheduled. Example: with 3 waves, once the third wave's enemies are
        // dead WaveCount is 3, so the else branch runs.
        if (AliveEnemies <= 0)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                if (WaveCount < TotalWaves)
                {
                    SpawnWave();
                    WaveCount++;
                }

                else if (!GameOver)
                {
                    Invoke("LevelCompletFnc", 2);
                    GameOver = true;
                }


            }
        }

        else if (LevelProgressBar.value < WaveCount)
        {
            // Fills 0.35 units per second toward WaveCount while enemies are alive, so going from
            // 1 to 2 takes about 2.9 seconds. The comparison is made before adding, so the last
            // step can slightly pass WaveCount.
            LevelProgressBar.value += 0.35f * Time.deltaTime;
        }
        if (UpdatedValue > CurrentValue)
        {
            UpdateText();
        }

    }

    void UpdateText()
    {
        // Counts up at about 1000 points per second, for example 16 per frame at 60 fps. It then
        // clamps so the shown value never passes the target, and both panels show the same number.
        CurrentValue += (int)(1000.0f * Time.deltaTime);

        if (CurrentValue > UpdatedValue)
        {
            CurrentValue = UpdatedValue;
        }
        LevelFailedScoreText.text = LevelCompleteScroeText.text = CurrentValue.ToString("0");

    }

    public void AddKillScore()
    {
        // Multiplies the whole kill count by the reward and adds the result to both the animated
        // total and the saved TotalCash. Calling it twice counts the kills twice. Example: 8 kills
        // on MGLevel 3 (reward 10) give 80.
        int TotalValue = DinoKilled * DinoKillReward;
        UpdatedValue += TotalValue;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + TotalValue);
        LFDinoKilledRewardText.text =  DinoKilledRewardText.text = "" + TotalValue;
    }
    public void AddHeadShotScore()
    {
        // Same scheme as AddKillScore, for head shots. Example: 4 head shots at reward 3 give 12.
        int TotalValue = HeadShot * HeadShotReward;
        UpdatedValue += TotalValue;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + TotalValue); 
        LFHeadShotRewardText.text = HeadShotRewardText.text = "" + TotalValue;

    }

    public void AddDropItemScore()
    {
        // Same scheme, for picked-up drop items. Example: 3 items on MGLevel 1 (reward 5) give 15.
        int TotalValue = DropItemCount * DropItemReward;
        UpdatedValue += TotalValue;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + TotalValue);
        LFDropItemRewardText.text = DropItemRewardText.text = "" + TotalValue;
    }


    public void AddPlayerHealthScore()
    {
        // The bonus is the player's hitpoints as a truncated percentage of 1000. Example: 750
        // hitpoints give 75, and 0 give 0.
        int TotalValue = (int)(Playercontroller.hitpoints / 1000.0f * 100);
        UpdatedValue += TotalValue;
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + TotalValue);
        LFHealthBonusRewardText.text = HealthBonusRewardText.text = "" + TotalValue;
    }




    /// <summary>
    /// Spawns one enemy per prefab in the current wave, using WaveCount as the wave index, so it
    /// must run before Update increments WaveCount.
    /// </summary>
    public void SpawnWave()
    {

        for (int i = 0; i < LevelDetails[CurrentLevel].LevelWaves[WaveCount].EnemyType.Length; i++)
        {
            // Flying dinos are recognised by prefab name alone. Any other name takes the ground
            // branch, which reads a MGWalikingDinoAI component from the spawned object.
            if (LevelDetails[CurrentLevel].LevelWaves[WaveCount].EnemyType[i].name == "MGFlyDino" || LevelDetails[CurrentLevel].LevelWaves[WaveCount].EnemyType[i].name == "MGFlyDino2")
            {
               
                    // Position and rotation come from the same randomly chosen spawn point.
                    int point = Random.Range(0, FlyDinoSpawnPoints.Length);
                    GameObject FlyEnemy = Instantiate(LevelDetails[CurrentLevel].LevelWaves[WaveCount].EnemyType[i], FlyDinoSpawnPoints[point].transform.position, 
                        FlyDinoSpawnPoints[point].transform.rotation);
                    FlyEnemy.GetComponent<MGFlyDino>().Health = Health;
                
               
                // FlyWarningOnce stays true until the warning coroutine ends. Several flyers in
                // one wave therefore show a single warning, while a later wave can show it again.
                if (!FlyWarningOnce)
                {
                    StartCoroutine(FlyingWarningShowFnc());
                    FlyWarningOnce = true;
                }

            }

            else
            {

                // On MGLevel 1, the session's first ground dino spawns at the second-to-last
                // ground point with MyNum 5 and MyMovNum 1. Later ones use a random point and a
                // MyNum from 1 to 5, because Random.Range's int maximum is exclusive.
                if (PlayerPrefs.GetInt("MGLevel") == 1 && !m_firstDino)
                {
                    print("FirstDino " + (DinoSpawnPoints.Length - 2));
                    GameObject Enemy = Instantiate(LevelDetails[CurrentLevel].LevelWaves[WaveCount].EnemyType[i], DinoSpawnPoints[DinoSpawnPoints.Length - 2].transform.position, DinoSpawnPoints[DinoSpawnPoints.Length - 2].transform.rotation);

                    Enemy.GetComponent<MGWalikingDinoAI>().MyNum = 5;
                    Enemy.GetComponent<MGWalikingDinoAI>().MyMovNum = 1;
                    m_firstDino = true;
                    Enemy.GetComponent<MGWalikingDinoAI>().Health = Health;
                }
                else
                {
                    int point = Random.Range(0, DinoSpawnPoints.Length);
                    GameObject Enemy = Instantiate(LevelDetails[CurrentLevel].LevelWaves[WaveCount].EnemyType[i], DinoSpawnPoints[point].transform.position, DinoSpawnPoints[point].transform.rotation);
                    Enemy.GetComponent<MGWalikingDinoAI>().MyNum = Random.Range(1, 6);
                    Enemy.GetComponent<MGWalikingDinoAI>().Health = Health;
                }

            }
            // Counts both kinds of enemy. Each must decrement AliveEnemies on death, or the timer
            // in Update never runs and no further wave starts.
            AliveEnemies++;
        }
        // Re-arms the two-second gap before the following wave.
        timer = 2.0f;
    }
    void LevelFailedFnc()
    {
        LevelFailedPanel.SetActive(true);
        string EventName = "MG Mini Level Failed";
        Analytics.CustomEvent(EventName, new Dictionary<string, object>
        {
            { "MG Mini Level Failed " ,PlayerPrefs.GetInt("MGLevel")},

        });
        // Invoke uses scaled time, so the game keeps running for six more seconds behind the panel
        // before it is frozen.
        Invoke("TimeScaleChange", 6);
    }
    void LevelCompletFnc()
    {
        LevelCompletePanel.SetActive(true);
        // Adds this level's kills to a lifetime total kept in PlayerPrefs.
        PlayerPrefs.SetInt("DinoKillCount", PlayerPrefs.GetInt("DinoKillCount") + DinoKilled);

        // Unlocks one more level only when the level just played is at or above the highest
        // unlocked one, up to 20. Example: with MGLevelUnlock 5, finishing level 5 raises it to 6,
        // while finishing level 3 changes nothing.
        if (PlayerPrefs.GetInt("MGLevelUnlock") < 20 && PlayerPrefs.GetInt("MGLevelUnlock") <= PlayerPrefs.GetInt("MGLevel"))
        {
            PlayerPrefs.SetInt("MGLevelUnlock", PlayerPrefs.GetInt("MGLevelUnlock") + 1);
        }
        string EventName = "MG Mini Level Compelete";
        Analytics.CustomEvent(EventName, new Dictionary<string, object>
        {
            { "MG Mini Level Compelete " ,PlayerPrefs.GetInt("MGLevel")},

        });
        Invoke("TimeScaleChange", 6);
    }

    void TimeScaleChange()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// Shows the warning for 5 seconds and plays its off animation. It then waits 0.5 seconds for
    /// that animation, hides the warning and lets it be shown again.
    /// </summary>
    IEnumerator FlyingWarningShowFnc()
    {
        FlyingWarning.SetActive(true);
        yield return new WaitForSeconds(5);
        FlyingWarning.GetComponent<Animator>().Play("FlyingWarningTextOff");
        yield return new WaitForSeconds(0.5f);
        FlyingWarning.SetActive(false);
        FlyWarningOnce = false;
    }
    public void mainmenu()
    {
       
        
        // Time.timeScale is global and survives scene loads, so it is reset before leaving a
        // frozen or paused level.
        Time.timeScale = 1;
        SceneManager.LoadScene(1);

    }

    public void NextButtonClickFnc()
    {
        NextButtonClick = true;
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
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
        // Reloads the current scene by build index. The new Start resets the statics, except
        // m_firstDino.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

   





}

/// <summary>
/// One entry per level; each holds its waves in play order.
/// Serializable so each level's wave list can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class LevelWavesDetails
{
    public string LevelName;
    public LevelWaves[] LevelWaves;
}
[System.Serializable]
public class LevelWaves
{
    /// <summary>
    /// Each entry spawns one enemy, so listing the same prefab twice spawns two.
    /// </summary>
    public GameObject[] EnemyType;
}
