/*
 * Runs one hunting level. It counts down the timer, reads the static kill and reach counters
 * against DinoSpawnManager's totals, and watches the player death flag. The first end condition
 * met schedules LevelComplete or LevelFailed two seconds later and sets GameOver so nothing else
 * is scheduled. Infrared mode tints the scope camera and drains a fill gauge while on; the gauge
 * refills only while the scope overlay is shown. Results are saved to PlayerPrefs, and time
 * freezes until a button sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class GameManager : MonoBehaviour
{
    public float Timer;
    public float minutes;

    public GameObject LevelCompletePnl, LevelFailedPanl, MainPanel, ShotTextPanel, ShotText,ZoomImage, ScopeCamera,InfaradButton, UnlockallButton, InfraredTaturialBlackImage, SliderHand;
    public GameObject ZoomSlider,FireButton,FireCount, TrackPad;

    /// <summary>
    /// Static, so these keep their values across scene loads; Start resets both to zero each time a
    /// level begins.
    /// </summary>
    public static int DinoKilled, DinoReached;

    [HideInInspector]
    public int LevelFailedReward, LevelPassedReward;
    public bool GameOver, Infarad, Zoom;
    [HideInInspector]
    public bool IsPreyDinoObjective,IspredatorDinoObjective, IsFlyDinoObjective;
    public static bool NextButtonClick;
    public static bool IsPlayerPick;
    public Text TimeText, LevelCashText, TotalCashText, ZoomText ,LevelFailedCashText, LevelFailedTotalCashText;

    public Slider zoomslider;
    public static GameManager myinstance;
    public AudioSource MusicAudioSource, SoundAudioSource;
    /// <summary>
    /// One press makes this 1 and turns infrared on; the next press turns it off and resets it to
    /// 0.
    /// </summary>
    int ButtonCount;
    /// <summary>
    /// Start drains the gauge each frame; Refill raises it while the scope overlay is active.
    /// </summary>
    bool InfaradTimerStart, InfaradTimerRefill;
    public Image InfaradImage;
    private Camera ScopeCam;

    void Awake()
    {
        myinstance = this;
    }

    void Start()
    {
        DinoReached = 0;
        DinoKilled = 0;
        IsPlayerPick = false;
        NextButtonClick = false;
        MusicAudioSource = GetComponent<AudioSource>();
        // Music ignores AudioListener.volume, so the Sound setting below does not scale it.
        MusicAudioSource.ignoreListenerVolume = true;
        // GetFloat returns 0 for a missing key, so both sources start silent until the settings
        // are saved.
        MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");
        AudioListener.volume = PlayerPrefs.GetFloat("Sound");
        // The slider holds a field of view in degrees, so starting at maxValue gives the widest
        // view and the lowest zoom.
        zoomslider.minValue = PlayerPrefs.GetInt("ZoomValue");
        zoomslider.maxValue = PlayerPrefs.GetInt("ZoomMax");
        zoomslider.value = zoomslider.maxValue;

        // The level 5 infrared tutorial shows until InfardButtonFnc saves InfraredTut as 1. It
        // hides the fire and trackpad controls until then.
        if(PlayerPrefs.GetInt("Level") == 5)
        {
            if(PlayerPrefs.GetInt("InfraredTut",0) == 0)
            {
                InfraredTaturialBlackImage.SetActive(true);
                SliderHand.SetActive(true);
                FireButton.SetActive(false);
                FireCount.SetActive(false);
                TrackPad.SetActive(false);
            }
        }

        if(PlayerPrefs.GetInt("LevelUnlock") >= 25)
        {
            UnlockallButton.SetActive(false);
        }
    }

    void Update()
    {
        // Retried every frame until an object tagged ScopeCamera exists. Its field of view is set
        // from the slider once, when it is found.
        if(!ScopeCamera)
        {
            ScopeCamera = GameObject.FindGameObjectWithTag("ScopeCamera");
            if(ScopeCamera)
            {
                ScopeCam = ScopeCamera.GetComponent<Camera>();
                ScopeCam.fieldOfView = zoomslider.value;
            }                    
        }  

        if (IsPlayerPick)
        {
            MainPanel.SetActive(false);
            ShotTextPanel.SetActive(false);
            ZoomImageFnc(false);
        }

        if(InfaradTimerStart)
        {
            // The drain is per frame, not per second. At about 0.0008 a frame, a full gauge
            // empties in roughly 1250 frames.
            InfaradImage.fillAmount -= Random.Range(0.0007f,0.0009f);
        }

        if(InfaradTimerRefill && ZoomImage.activeInHierarchy)
        {
            // At about 0.005 a frame, an empty gauge refills in roughly 200 frames of scoped view.
            InfaradImage.fillAmount += Random.Range(0.003f,0.007f);
        }

        // fillAmount is clamped to 0..1, so this is reached exactly. Infrared is forced off and
        // the button stays locked until the gauge is full again.
        if(InfaradImage.fillAmount <= 0)
        {
            InfaradTimerRefill = true;
            InfaradButton.GetComponent<Button>().interactable = false;
            ScopeCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
            RenderSettings.ambientLight = Color.white;
            Infarad = false;
            ButtonCount = 0;
            InfaradTimerStart = false;            
        }

        if(InfaradImage.fillAmount >= 1)
        {
            InfaradTimerRefill = false;
            InfaradButton.GetComponent<Button>().interactable = true;
        }
                

        // The win check runs first. Example: with 5 spawned and 3 required, killing 3 wins here
        // even if 2 more reach.
        if (DinoKilled == DinoSpawnManager.DinoToBeKilled)
        {
            if (!GameOver)
            {
                Invoke("LevelComplete", 2);
                GameOver = true;
            }
        }
        else if (DinoSpawnManager.TotalDinoSpawn > DinoSpawnManager.DinoToBeKilled)
        {
            // When more spawn than must be killed, failure waits until every spawned dino is
            // either killed or reached. Example: 2 killed plus 3 reached out of 5.
            if (DinoSpawnManager.TotalDinoSpawn == DinoKilled + DinoReached && !GameOver)
            {
                Invoke("LevelFailed", 2);
                GameOver = true;
            }     
        }
        else
        {
            // Otherwise failure comes as soon as kills plus reaches equal the required count.
            if (DinoSpawnManager.DinoToBeKilled == DinoKilled + DinoReached && !GameOver)
            {
                Invoke("LevelFailed", 2);
                GameOver = true;
            }
        }

        if (playercontroller.PlayerDied && !GameOver)
        {
            MainPanel.SetActive(false);
            ShotTextPanel.SetActive(false);
            ZoomImageFnc(false);

            // Invoke uses scaled time, so the result panel appears two game seconds after death.
            // GameOver blocks every other end path.
            Invoke("LevelFailed", 2);
            GameOver = true;
        }

        if (Timer > 0)
        {
            TimerFnc();
        }

        else
        {
            // Timer can dip slightly below zero on its last frame, so the text is fixed here
            // instead of formatted.
            TimeText.text = "00 : 00";

            if (!GameOver)
            {
                Invoke("LevelFailed", 2);
                GameOver = true;
            }
        }
    }

    void TimerFnc()
    {
        // Example: a Timer of 125.4 shows "02 : 05".
        Timer -= Time.deltaTime;
        minutes = Mathf.Floor(Timer / 60); //Divide the timer by sixty to get the minutes.
        float seconds = Mathf.FloorToInt(Timer % 60);//Use the euclidean division for the seconds.
        
        //Display the minutes and seconds in format "MM:SS"
        TimeText.text = minutes.ToString("00") + " : " + seconds.ToString("00");
    }

    void LevelComplete()
    {
        // The reward is kills times LevelPassedReward, added to the saved TotalCash, and kills
        // also add to DinoKillCount.
        LevelCompletePnl.SetActive(true);
       
        LevelCashText.text = "$ " + (DinoKilled * LevelPassedReward).ToString();
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + DinoKilled * LevelPassedReward);
        TotalCashText.text = "$ " + PlayerPrefs.GetInt("TotalCash").ToString();
        PlayerPrefs.SetInt("DinoKillCount", PlayerPrefs.GetInt("DinoKillCount") + DinoKilled);
        if (PlayerPrefs.GetInt("LevelUnlock") < 25)
        {
            // Unlocks one more level only when the level played is the furthest unlocked, and
            // never past 25. Example: LevelUnlock 4 on Level 4 becomes 5; replaying Level 2
            // changes nothing.
            if(PlayerPrefs.GetInt("LevelUnlock") <= PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("LevelUnlock", PlayerPrefs.GetInt("LevelUnlock") + 1);
            }         
        }
          
        // Freezes the game. The menu, restart and next buttons set timeScale to 1 before loading,
        // or the new scene would start frozen.
        Time.timeScale = 0;

    }

    /// <summary>
    /// Codes 1 to 4 map to head, body, leg and tail animator states; any other value plays nothing.
    /// </summary>
    public void ShotTextAnimationPlay(int shottype)
    {
        if (shottype == 1)
        {
            ShotText.GetComponent<Animator>().Play("HeadShot");
        }
        else if (shottype == 2)
        {
            ShotText.GetComponent<Animator>().Play("BodyShot");
        }
        else if (shottype == 3)
        {
            ShotText.GetComponent<Animator>().Play("LegShot");
        }
        else if (shottype == 4)
        {
            ShotText.GetComponent<Animator>().Play("TailShot");
        }
        
    }
    public void LevelFailed()
    {
        LevelFailedPanl.SetActive(true);
        // A failed level still pays per kill, at LevelFailedReward.
        LevelFailedCashText.text = "$ " + (DinoKilled * LevelFailedReward).ToString();
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + DinoKilled * LevelFailedReward);
        LevelFailedTotalCashText.text = "$ " + PlayerPrefs.GetInt("TotalCash").ToString();
        Time.timeScale = 0;
    }

    public void PauseBtnFnc()
    {
        Time.timeScale = 0;
    }

    public void ResumeFnc()
    {
        Time.timeScale = 1;
    }
    public void MainMenuButton()
    {
        Time.timeScale = 1;
        // Build index 1 is also where NextButtonFnc goes.
        SceneManager.LoadScene(1);
    }

    public void RestartButtonFnc()
    {
        Time.timeScale = 1;       
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void NextButtonFnc()
    {
        Time.timeScale = 1;
        // Static, so it keeps its value through the load; Start sets it back to false when a level
        // scene starts.
        NextButtonClick = true;
        SceneManager.LoadScene(1);
    }

    public void ButtonclickSound()
    {
        SoundAudioSource.Play();
    }

    /// <summary>
    /// Closing the scope turns infrared off but leaves ButtonCount alone. Reopening with
    /// ButtonCount at 1 and a partly filled gauge turns infrared back on.
    /// </summary>
    public void ZoomImageFnc(bool zoom)
    {
        ZoomImage.SetActive(zoom);
        Zoom = zoom;
        if(zoom == false)
        {
            RenderSettings.ambientLight = Color.white;
            ScopeCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
            Infarad = false;
            InfaradTimerStart = false;
            if(PlayerPrefs.GetInt("Level") == 5)
            {
                if(PlayerPrefs.GetInt("InfraredTut",0) == 0)
                {
                    // In the tutorial, closing puts the slider above the black image and shows the
                    // hand. Opening reverses the draw order and hides the hand.
                    InfraredTaturialBlackImage.transform.SetSiblingIndex(0);
                    ZoomSlider.transform.SetSiblingIndex(1);
                    SliderHand.SetActive(true);
                }
            }
        }
        else 
        {
            if(PlayerPrefs.GetInt("Level") == 5)
            {
                if(PlayerPrefs.GetInt("InfraredTut",0) == 0)
                {
                    InfraredTaturialBlackImage.transform.SetSiblingIndex(1);
                    ZoomSlider.transform.SetSiblingIndex(0);
                    SliderHand.SetActive(false);
                }
            }

        // The gauge must be strictly between 0 and 1 here; an empty gauge already forced
        // ButtonCount to 0 in Update.
        if(InfaradImage.fillAmount < 1 && InfaradImage.fillAmount > 0 && ZoomImage.activeInHierarchy && ButtonCount == 1 )
            {
                ScopeCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
                RenderSettings.ambientLight = new Color(0.1665225f, 0.1665225f, 0.5661765f);
                Infarad = true;
                InfaradTimerStart = true;
            }
        }

    }

    /// <summary>
    /// Saving InfraredTut as 1 on the first press means the level 5 tutorial never shows again.
    /// </summary>
    public void InfardButtonFnc()
    {
        ButtonCount = ButtonCount + 1;

        if(PlayerPrefs.GetInt("Level") == 5)
        {
            if(PlayerPrefs.GetInt("InfraredTut",0) == 0)
            {
                InfraredTaturialBlackImage.SetActive(false);
                InfraredTaturialBlackImage.transform.SetSiblingIndex(0);
                ZoomSlider.transform.SetSiblingIndex(1);
                FireButton.SetActive(true);
                FireCount.SetActive(true);
                TrackPad.SetActive(true);
                PlayerPrefs.SetInt("InfraredTut", 1);
            }
        }

        // This toggle does not check the gauge. Update's empty check locks the button instead.
        if (ButtonCount == 1)
            {
                ScopeCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
                RenderSettings.ambientLight = new Color(0.1665225f, 0.1665225f, 0.5661765f);
                Infarad = true;
                InfaradTimerStart = true;
            }
            else
            {
                ScopeCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
                RenderSettings.ambientLight = Color.white;
                Infarad = false;
                ButtonCount = 0;
                InfaradTimerStart = false;                                    
            }
    }

    public void InfaradButtonOnOffFnc(bool zoom)
    {
        InfaradButton.SetActive(zoom);
    }

    /// <summary>
    /// Does nothing until Update has found the scope camera.
    /// </summary>
    public void ZoomSliderFnc()
    {
        if(ScopeCam)
        {
            ScopeCam.fieldOfView = zoomslider.value;

            // The zoom shown is maxValue minus the field of view, with a floor of 1x. Example: max
            // 60 and field of view 40 show "20x"; 59.5 shows "1x".
            if ((zoomslider.maxValue - ScopeCam.fieldOfView) < 1)
            {
                ZoomText.text = 1 + "x";
            }
            else
            {
                ZoomText.text = (zoomslider.maxValue - ScopeCam.fieldOfView).ToString("0") + "x";
            }            
        }
    }
   
}
