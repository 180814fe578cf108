/*
 * Runs the main menu scene. It seeds first-run PlayerPrefs, copies the stored audio, sensitivity,
 * name and profile-picture settings into UI controls, and unlocks level buttons up to the stored
 * progress for the sniper levels and the MG levels. PlayerPrefs holds almost all shared state:
 * most methods read or write keys such as LevelUnlock, Damage, TotalCash and the tutorial stage
 * keys, and keep little in fields. Start has to run IntiPlayerPrefs before any other read so the
 * defaults exist. Static NextButtonClick flags on the gameplay scripts decide whether the menu
 * reopens straight on the gun selection panel. Button handlers then switch panels, pick a level
 * and show its objective and difficulty tint, step through two tutorials, and store a scene index
 * that PlayButtonFnc loads asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Public fields are serialized, so their values come from the scene. The class keeps its live
/// instance in the static mainMenu so other scripts can reach it.
/// </summary>
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Assigned at the start of Start. Until this object's Start has run, it is null or still
    /// points to an earlier instance.
    /// </summary>
    public static MainMenu mainMenu;
    public AsyncOperation Asyncoperation;
    /// <summary>
    /// DinoObjText shows the selected level's objective and WarrningText its difficulty label.
    /// WarrningDownFnc and WarrningUpFnc show one of them at a time.
    /// </summary>
    public UnityEngine.UI.Text DinoObjText, TotalCashText, TotalGemsText, WarrningText, ProfileNameText, SniperLevelText, MGLevelText, TaturialText;
    public Slider SoundSlider, MusicSlider, SensitivitySlider;
    public AudioSource MusicAudioSource, SoundAudioSource;
    public GameObject GunPanelTaturialImage, MissionObjTaturialImage, TopBar, BuyButton, MGNextButton, NextButton, PriceText, SniperLevelPnl, CashPanel, DimondPnl, MGLevelPnl, ExitPanl;
    public GameObject GunSelectionPanel, SettingPnl, MainPnl, MissionObjectivePnl, RemoveAdBuuton, UnlockAllbutton, WarningButton, ProfileImageChangePnl;
    public GameObject DailyRewardPanel,SniperButton, MGButton, SniperData, MGData, SniperImage, MGImage;
    public Image MainProfilePic, PiconChangePanel;
    /// <summary>
    /// Build index that PlayButtonFnc loads. LoadScene sets it; before that it holds the serialized
    /// value.
    /// </summary>
    public int SceneNum;
    public GunUpgradeSystem gunUpgradeSystem;
    /// <summary>
    /// Levels and MGLevels are indexed by level number minus one. Each entry's first child carries
    /// a Button, and its second child is hidden once the level is unlocked.
    /// ProfilePicHighlightedImage needs at least seven entries, because ChangeProfilePic touches
    /// indices 0 to 6 in every case.
    /// </summary>
    public GameObject[] Levels, MGLevels, ProfilePicHighlightedImage, SniperLevelObjectives;
    public Sprite[] ProfilePics;
    public AudioClip buyAudioclip, gemAudioClip, inAppSound;
    /// <summary>
    /// Setup order matters. Quality settings come first, then IntiPlayerPrefs, then everything that
    /// reads PlayerPrefs into UI, then the return-from-gameplay checks, and finally the level
    /// unlock loops.
    /// </summary>
    void Start()
    {
        mainMenu = this;
        Application.targetFrameRate = 60; //60 frame
        QualitySettings.vSyncCount = 0; //fps throttling for vsync
        QualitySettings.antiAliasing = 0; //No anti aliasing
        QualitySettings.shadowCascades = 0; //no shadow cascades
        QualitySettings.shadowDistance = 15.0f; //15 meters
        Screen.sleepTimeout = -1; //never sleep     
        // Time.timeScale carries over between scenes, so a scene that paused with 0 would
        // otherwise leave the menu's timed UI frozen.
        Time.timeScale = 1;
        // Must come before every PlayerPrefs read below. On a fresh install it provides
        // LevelUnlock 1, TotalCash 550 and the slider defaults.
        IntiPlayerPrefs();
        // Only the exact value 25, the highest level LevelNumFnc handles, hides the unlock-all
        // button. Any other value shows it.
        if (PlayerPrefs.GetInt("LevelUnlock") == 25)
        {
            UnlockAllbutton.SetActive(false);
        }
        else
        {
            UnlockAllbutton.SetActive(true);
        }
        // Sets AllGunsUnlocked to 1 only when all four Gun keys are 1. It never writes 0 here, so
        // once set the flag stays set.
        if (PlayerPrefs.GetInt("Gun1") == 1 && PlayerPrefs.GetInt("Gun2") == 1 && PlayerPrefs.GetInt("Gun3") == 1 && PlayerPrefs.GetInt("Gun4") == 1)
        {
            PlayerPrefs.SetInt("AllGunsUnlocked", 1);
        }

        // With this on, AudioListener.volume (the sound slider) no longer scales the music source,
        // so the music and sound sliders act independently.
        MusicAudioSource.ignoreListenerVolume = true;
        // The slider setter fires onValueChanged with the stored value. The volume is then copied
        // across so it matches even before Update runs.
        MusicSlider.value = PlayerPrefs.GetFloat("Music");
        MusicAudioSource.volume = MusicSlider.value;
        SoundSlider.value = PlayerPrefs.GetFloat("Sound");
        AudioListener.volume = SoundSlider.value;
        SensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity");
        // A MyPic value from 1 to 7 picks a sprite. Any other value leaves the images as they are
        // in the scene.
        ChangeProfilePic(PlayerPrefs.GetInt("MyPic"));
        ProfileNameText.text = PlayerPrefs.GetString("UserName");
        // Both labels show the highest unlocked level, not the level the player last selected.
        SniperLevelText.text = "等级 " + PlayerPrefs.GetInt("LevelUnlock");
        MGLevelText.text = "等级 " + PlayerPrefs.GetInt("MGLevelUnlock");
        // A gameplay script sets this static flag before returning to the menu. In that case the
        // menu opens on the sniper gun panel instead of the main panel.
        if (GameManager.NextButtonClick == true)
        {
            // When LevelUnlock is exactly 6, the menu stays on the main panel, but the flag is
            // still cleared below.
            if (PlayerPrefs.GetInt("LevelUnlock") != 6)
            {
                GunSelectionPanel.SetActive(true);
                SniperPanelSetting();
                MainPnl.SetActive(false);
            }
             // Cleared so that the next ordinary load of the menu opens on the main panel.
             GameManager.NextButtonClick = false;
        }
        // Either MG spawner may have set its flag. Both are cleared together, so the MG gun panel
        // opens once per return.
        if (MGDinoSpawnManager.NextButtonClick == true || MGBossDinoSpawner.NextButtonClick == true)
        {
            GunSelectionPanel.SetActive(true);
            MainPnl.SetActive(false);
            MGPanelSetting();
            MGDinoSpawnManager.NextButtonClick = false;
            MGBossDinoSpawner.NextButtonClick = false;
        }

        // Unlocks buttons 0 to LevelUnlock−1. For example, LevelUnlock 3 enables Levels[0], [1]
        // and [2] and hides their second child. Higher entries keep whatever state the scene gave
        // them.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelUnlock"); i++)
        {
            Levels[i].transform.GetChild(0).GetComponent<Button>().interactable = true;
            Levels[i].transform.GetChild(1).gameObject.SetActive(false);
        }

        // Same unlocking for the MG level buttons, driven by MGLevelUnlock, which IntiPlayerPrefs
        // sets to at least 1.
        for (int i = 0; i < PlayerPrefs.GetInt("MGLevelUnlock"); i++)
        {
            MGLevels[i].transform.GetChild(0).GetComponent<Button>().interactable = true;
            MGLevels[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    
    
    /// <summary>
    /// Cash and gem labels are refreshed from PlayerPrefs every frame, so purchases or rewards
    /// written anywhere show up without an explicit refresh call.
    /// </summary>
    void Update()
    {
        
        TotalCashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
        TotalGemsText.text = PlayerPrefs.GetInt("TotalGems").ToString();
        // Music follows the slider live only while the settings panel is open. The sound slider
        // and sensitivity take effect, and all three are saved, only in settingclosebtnfnc.
        if (SettingPnl.activeInHierarchy)
        {
            MusicAudioSource.volume = MusicSlider.value;
        }
    }
    /// <summary>
    /// Only passes the settings ad type to SDK.ShowAD; it does not activate SettingPnl itself.
    /// </summary>
    public void ClickSetting()
    {
        SDK.ShowAD(ADType.AD_Screen_Setting);
    }
    /// <summary>
    /// Called with a sniper level number from 1 to 25. It stores the choice, writes the objective
    /// text, and grades difficulty from the stored Damage value. Numbers outside 1 to 25 are stored
    /// but change no text.
    /// </summary>
    public void LevelNumFnc(int num)
    {
        // Saved before the switch, so the Level key is updated even for numbers that match no
        // case. UpgradeTaturialComplete later reads it.
        PlayerPrefs.SetInt("Level", num);
        // Each case sets DinoObjText, then tints the first child of WarningButton and writes
        // WarrningText using Damage ranges that grow with the level. If Damage falls in none of a
        // case's ranges, neither the tint nor the label is written, and the previous selection's
        // values remain.
        switch (num)
        {
            case 1:
                DinoObjText.text = "目的：\n1号剑龙。这是一种被捕食的恐龙";
                // This condition is equivalent to Damage >= 50.
                if (PlayerPrefs.GetInt("Damage") == 50 || PlayerPrefs.GetInt("Damage") > 50)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 2:
                DinoObjText.text = "目的：\n研究2副龙鱼。这是一种被捕食的恐龙";
                if (PlayerPrefs.GetInt("Damage") >= 50)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 3:
                DinoObjText.text = "目标：\n杀死1个格扎尔卡图鲁斯。这种恐龙是食肉动物";
                if (PlayerPrefs.GetInt("Damage") < 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 4:
                DinoObjText.text = "目标：\n用身体镜头射杀2只棘龙。这是一种食肉恐龙";
                if (PlayerPrefs.GetInt("Damage") < 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 5:
                DinoObjText.text = "目标：\n用爆头打1号恐龙。这种恐龙是食肉动物";
                if (PlayerPrefs.GetInt("Damage") < 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            // Level 6 uses three tiers: Damage below 100 is red, 100 to 199 is yellow, and 200 or
            // more is green. It is also where the first upgrade tutorial can appear.
            case 6:
                DinoObjText.text = "目的：用身体镜头拍摄2只异源龙。这种恐龙是食肉动物";
                if (PlayerPrefs.GetInt("Damage") < 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>硬</color>";
                    // Tutorial stage 0 with at least 500 cash shows the upgrade prompt through
                    // TopBar and MissionObjTaturialImage. UpgradeTaturialComplete then moves the
                    // stage to 1, so the prompt does not appear here again.
                    if (PlayerPrefs.GetInt("GunUpdateTaturial", 0) == 0)
                    {
                        if (PlayerPrefs.GetInt("TotalCash") >= 500)
                        {
                            TopBar.SetActive(true);
                            TaturialText.text = "请升级你的武器以完成下一个任务!";
                            MissionObjTaturialImage.SetActive(true);
                        }
                    }
                }
                else if (PlayerPrefs.GetInt("Damage") >= 100 && PlayerPrefs.GetInt("Damage") < 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            // Levels 7 and 8 use the same three ranges as level 6, without a tutorial prompt.
            case 7:
                DinoObjText.text = "目的：研究3个双焦点。这是一种被捕食的恐龙";
                if (PlayerPrefs.GetInt("Damage") < 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 100 && PlayerPrefs.GetInt("Damage") < 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 8:
                DinoObjText.text = "目的：研究5种复方甘草酸钠。这是一种被捕食的恐龙";
                if (PlayerPrefs.GetInt("Damage") < 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 100 && PlayerPrefs.GetInt("Damage") < 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>容易</color>";
                }
                break;
            case 9:
                DinoObjText.text = "目标：\n用爆头4个三头肌。这种恐龙是食肉动物";
                // From level 9 the lowest tier includes its bound: Damage exactly 100 is red here,
                // while in levels 6 to 8 it is yellow.
                if (PlayerPrefs.GetInt("Damage") <= 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                    // The second upgrade prompt appears only at tutorial stage 1, and only while
                    // LevelUnlock is below 10 and cash is at least 900. UpgradeTaturialComplete
                    // advances the stage to 2 only when the stored Level is 9.
                    if (PlayerPrefs.GetInt("GunUpdateTaturial") == 1)
                    {
                        if (PlayerPrefs.GetInt("TotalCash") >= 900 && PlayerPrefs.GetInt("LevelUnlock") < 10)
                        {
                            TopBar.SetActive(true);
                            TaturialText.text = "请更新你的武器以完成下一个任务!";
                            MissionObjTaturialImage.SetActive(true);
                        }
                    }
                }
                else if (PlayerPrefs.GetInt("Damage") > 100 && PlayerPrefs.GetInt("Damage") <= 250)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 10:
                DinoObjText.text = "霸王龙6号。这种恐龙是食肉动物";
                if (PlayerPrefs.GetInt("Damage") <= 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 100 && PlayerPrefs.GetInt("Damage") <= 250)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 11:
                DinoObjText.text = "目的：研究3条龙和3条剑龙。";
                if (PlayerPrefs.GetInt("Damage") <= 100)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 100 && PlayerPrefs.GetInt("Damage") <= 250)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 12:
                DinoObjText.text = "目的：研究3只水蚤和3只副水蚤。";
                // Levels 12 to 14 raise the tiers. Damage 150 or less is red, 201 to 300 yellow,
                // and 400 or more green. For example, Damage 250 gives yellow.
                if (PlayerPrefs.GetInt("Damage") <= 150)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 200 && PlayerPrefs.GetInt("Damage") <= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 400)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 13:
                DinoObjText.text = "目的：用头针射杀3只棘龙，用肺针射杀3只双龙。";
                if (PlayerPrefs.GetInt("Damage") <= 150)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 200 && PlayerPrefs.GetInt("Damage") <= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 400)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 14:
                DinoObjText.text = "目标：\n用身体射击杀死4只异源龙和4只康索格纳思.";
                if (PlayerPrefs.GetInt("Damage") <= 150)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 200 && PlayerPrefs.GetInt("Damage") <= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>普通</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 400)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 15:
                DinoObjText.text = "目的：研究5只三头肌和5只霸王龙";
                // Levels 15 to 17 use 200 or less for red, 251 to 400 for yellow, and 500 or more
                // for green.
                if (PlayerPrefs.GetInt("Damage") <= 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 250 && PlayerPrefs.GetInt("Damage") <= 400)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 500)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 16:
                DinoObjText.text = "目的：研究10条剑龙。请注意，你的任务只是杀死剑龙.";
                if (PlayerPrefs.GetInt("Damage") <= 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 250 && PlayerPrefs.GetInt("Damage") <= 400)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 500)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 17:
                DinoObjText.text = "目标：\n用头球射杀8条棘龙。";
                if (PlayerPrefs.GetInt("Damage") <= 200)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 250 && PlayerPrefs.GetInt("Damage") <= 400)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 500)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 18:
                DinoObjText.text = "目的：研究5只霸王龙和5只格查尔卡特龙";
                // Levels 18 and 19 use 250 or less for red, 251 to 500 for yellow, and 600 or more
                // for green. For example, Damage 300 gives yellow.
                if (PlayerPrefs.GetInt("Damage") <= 250)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 250 && PlayerPrefs.GetInt("Damage") <= 500)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 600)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 19:
                DinoObjText.text = "目标：\n用身体射击杀死8个三头肌";
                if (PlayerPrefs.GetInt("Damage") <= 250)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 250 && PlayerPrefs.GetInt("Damage") <= 500)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 600)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 20:
                DinoObjText.text = "目的：研究4个小脑幕、4个异源性和4个双瞳孔";
                // Levels 20 and 21 use 300 or less for red, 301 to 600 for yellow, and 700 or more
                // for green.
                if (PlayerPrefs.GetInt("Damage") <= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 300 && PlayerPrefs.GetInt("Damage") <= 600)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 700)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 21:
                DinoObjText.text = "目的：用肺枪法杀死4条剑龙，用头部枪法杀死4条星龙，并杀死4条水龙";
                if (PlayerPrefs.GetInt("Damage") <= 300)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "L难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 300 && PlayerPrefs.GetInt("Damage") <= 600)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 700)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 22:
                DinoObjText.text = "目的：杀死4只三头龙，4只霸王龙，4只格扎尔卡特龙";
                // Levels 22 and 23 use 350 or less for red, 351 to 700 for yellow, and 800 or more
                // for green.
                if (PlayerPrefs.GetInt("Damage") <= 350)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 350 && PlayerPrefs.GetInt("Damage") <= 700)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 800)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 23:
                DinoObjText.text = "目的：杀死4只双龙，4只副龙，4只短尾蛇";
                if (PlayerPrefs.GetInt("Damage") <= 350)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 350 && PlayerPrefs.GetInt("Damage") <= 700)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 800)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 24:
                DinoObjText.text = "目的：研究剑龙3只，棘龙3只，速龙3只，康氏龙3只，异龙3只";
                // Levels 24 and 25 keep red at 350 or less but widen yellow to 351 to 800, and
                // need 900 or more for green.
                if (PlayerPrefs.GetInt("Damage") <= 350)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 350 && PlayerPrefs.GetInt("Damage") <= 800)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 900)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
            case 25:
                DinoObjText.text = "目的：研究3只副龙，3只双龙，3只双龙，3只三头龙，3只头龙，3只霸王龙，3只头龙";
                if (PlayerPrefs.GetInt("Damage") <= 350)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.red;
                    WarrningText.text = "难度等级：<color=red>困难</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") > 350 && PlayerPrefs.GetInt("Damage") <= 800)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.yellow;
                    WarrningText.text = "难度等级：<color=yellow>正常</color>";
                }
                else if (PlayerPrefs.GetInt("Damage") >= 900)
                {
                    WarningButton.transform.GetChild(0).GetComponent<Image>().color = Color.green;
                    WarrningText.text = "难度等级：<color=#00FF00FF>简单</color>";
                }
                break;
        }
    }
    /// <summary>
    /// Advances the GunUpdateTaturial stage key and hides the tutorial overlays. Stage 0 always
    /// moves to 1. Stage 1 moves to 2 only when the stored Level is 9. At any other stage or level,
    /// nothing changes, and the overlays stay visible.
    /// </summary>
    public void UpgradeTaturialComplete()
    {
        // A missing key reads as 0 through the default argument, so the first completion on a
        // fresh install takes this branch.
        if (PlayerPrefs.GetInt("GunUpdateTaturial", 0) == 0)
        {
            TopBar.SetActive(false);
            MissionObjTaturialImage.SetActive(false);
            GunPanelTaturialImage.SetActive(false);
            PlayerPrefs.SetInt("GunUpdateTaturial", 1);
        }
        else if (PlayerPrefs.GetInt("GunUpdateTaturial") == 1 && PlayerPrefs.GetInt("Level") == 9)
        {
            TopBar.SetActive(false);
            MissionObjTaturialImage.SetActive(false);
            GunPanelTaturialImage.SetActive(false);
            PlayerPrefs.SetInt("GunUpdateTaturial", 2);
        }
    }
    /// <summary>
    /// Only stores the chosen MG level under MGLevel. Unlike LevelNumFnc, it writes no objective or
    /// difficulty text.
    /// </summary>
    public void MGLevelNumFnc(int Num)
    {
        PlayerPrefs.SetInt("MGLevel", Num);
    }
    
    /// <summary>
    /// Saves all three sliders and applies both volumes. Sensitivity is only saved here; other code
    /// that reads the Sensitivity key picks up the new value.
    /// </summary>
    public void settingclosebtnfnc()
    {
        PlayerPrefs.SetFloat("Music", MusicSlider.value);
        MusicAudioSource.volume = MusicSlider.value;
        PlayerPrefs.SetFloat("Sound", SoundSlider.value);
        // Because the music source ignores listener volume, this global setting affects only the
        // other sources.
        AudioListener.volume = SoundSlider.value;
        PlayerPrefs.SetFloat("Sensitivity", SensitivitySlider.value);
    }

    /// <summary>
    /// Play restarts the source's assigned clip if it is already playing. The PlayOneShot methods
    /// at the end can instead overlap several clips on the same source.
    /// </summary>
    public void ButtonclickSound()
    {
        SoundAudioSource.Play();
    }
    /// <summary>
    /// Swaps the objective text for the difficulty label and stops the button's Animator.
    /// WarrningUpFnc reverses all three changes.
    /// </summary>
    public void WarrningDownFnc()
    {
        DinoObjText.gameObject.SetActive(false);
        WarrningText.gameObject.SetActive(true);
        WarningButton.GetComponent<Animator>().enabled = false;
    }

    public void WarrningUpFnc()
    {
        DinoObjText.gameObject.SetActive(true);
        WarrningText.gameObject.SetActive(false);
        WarningButton.GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Application.Quit has no effect inside the Unity editor; it only closes a built player.
    /// </summary>
    public void QuitYes()
    {
        Application.Quit();
    }
    /// <summary>
    /// Only records the build index. Nothing loads until PlayButtonFnc runs, so LoadScene has to be
    /// called first for the intended scene.
    /// </summary>
    public void LoadScene(int num)
    {
        SceneNum = num;
    }
    public void PlayButtonFnc()
    {
        // Starts loading by build index with the default single mode, which replaces this menu
        // scene once the load completes.
        SceneManager.LoadSceneAsync(SceneNum);
    }
    /// <summary>
    /// Saves the choice before applying it, so the same picture is restored by Start on the next
    /// launch. Values outside 1 to 7 are saved but change nothing on screen.
    /// </summary>
    public void PicImgChangefnc(int num)
    {
        PlayerPrefs.SetInt("MyPic", num);
        ChangeProfilePic(PlayerPrefs.GetInt("MyPic"));    
    }
    /// <summary>
    /// Maps picture number n to ProfilePics[n − 1] and leaves only highlight n − 1 active. For
    /// example, num 3 sets both images to ProfilePics[2] and activates only
    /// ProfilePicHighlightedImage[2]. Other numbers match no case and change nothing.
    /// </summary>
    void ChangeProfilePic(int num)
    {
        switch (num)
        {
            case 1:
                // The chained assignment gives the main profile image and the picture-change
                // panel's preview the same sprite.
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[0];
                ProfilePicHighlightedImage[0].SetActive(true);
                ProfilePicHighlightedImage[1].SetActive(false);
                ProfilePicHighlightedImage[2].SetActive(false);
                ProfilePicHighlightedImage[3].SetActive(false);
                ProfilePicHighlightedImage[4].SetActive(false);
                ProfilePicHighlightedImage[5].SetActive(false);
                ProfilePicHighlightedImage[6].SetActive(false);
                break;
            case 2:
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[1];
                ProfilePicHighlightedImage[0].SetActive(false);
                ProfilePicHighlightedImage[1].SetActive(true);
                ProfilePicHighlightedImage[2].SetActive(false);
                ProfilePicHighlightedImage[3].SetActive(false);
                ProfilePicHighlightedImage[4].SetActive(false);
                ProfilePicHighlightedImage[5].SetActive(false);
                ProfilePicHighlightedImage[6].SetActive(false);
                break;
            case 3:
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[2];
                ProfilePicHighlightedImage[0].SetActive(false);
                ProfilePicHighlightedImage[1].SetActive(false);
                ProfilePicHighlightedImage[2].SetActive(true);
                ProfilePicHighlightedImage[3].SetActive(false);
                ProfilePicHighlightedImage[4].SetActive(false);
                ProfilePicHighlightedImage[5].SetActive(false);
                ProfilePicHighlightedImage[6].SetActive(false);
                break;
            case 4:
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[3];
                ProfilePicHighlightedImage[0].SetActive(false);
                ProfilePicHighlightedImage[1].SetActive(false);
                ProfilePicHighlightedImage[2].SetActive(false);
                ProfilePicHighlightedImage[3].SetActive(true);
                ProfilePicHighlightedImage[4].SetActive(false);
                ProfilePicHighlightedImage[5].SetActive(false);
                ProfilePicHighlightedImage[6].SetActive(false);
                break;
            case 5:
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[4];
                ProfilePicHighlightedImage[0].SetActive(false);
                ProfilePicHighlightedImage[1].SetActive(false);
                ProfilePicHighlightedImage[2].SetActive(false);
                ProfilePicHighlightedImage[3].SetActive(false);
                ProfilePicHighlightedImage[4].SetActive(true);
                ProfilePicHighlightedImage[5].SetActive(false);
                ProfilePicHighlightedImage[6].SetActive(false);
                break;
            case 6:
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[5];
                ProfilePicHighlightedImage[0].SetActive(false);
                ProfilePicHighlightedImage[1].SetActive(false);
                ProfilePicHighlightedImage[2].SetActive(false);
                ProfilePicHighlightedImage[3].SetActive(false);
                ProfilePicHighlightedImage[4].SetActive(false);
                ProfilePicHighlightedImage[5].SetActive(true);
                ProfilePicHighlightedImage[6].SetActive(false);
                break;
            case 7:
                MainProfilePic.sprite = PiconChangePanel.sprite = ProfilePics[6];
                ProfilePicHighlightedImage[0].SetActive(false);
                ProfilePicHighlightedImage[1].SetActive(false);
                ProfilePicHighlightedImage[2].SetActive(false);
                ProfilePicHighlightedImage[3].SetActive(false);
                ProfilePicHighlightedImage[4].SetActive(false);
                ProfilePicHighlightedImage[5].SetActive(false);
                ProfilePicHighlightedImage[6].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Stores the field text exactly as entered and echoes it to the label. An empty entry is saved
    /// and shown empty, and the generated default name is not restored.
    /// </summary>
    public void OnNameEditEnd(InputField myInputField)
    {
        // Writes the entered name to the Unity console.
        print(myInputField.text);
        PlayerPrefs.SetString("UserName", myInputField.text);
        ProfileNameText.text = PlayerPrefs.GetString("UserName");

    }
    /// <summary>
    /// Handles a back press by closing only the first open panel in a fixed priority order:
    /// overlays such as daily reward, diamonds and cash come first, then the gun and level panels,
    /// then mission objectives. One call closes one panel. It falls through to the quit ad only
    /// when the main panel is the first match.
    /// </summary>
    public void BackButtonFnc() 
    {
        if (DailyRewardPanel.activeInHierarchy)
        {
            DailyRewardPanel.SetActive(false);
        }
       else if (DimondPnl.activeInHierarchy)
        {
            DimondPnl.SetActive(false);
        }
        else  if (CashPanel.activeInHierarchy==true)
        {
            CashPanel.SetActive(false);
        }
        else if (GunSelectionPanel.activeInHierarchy==true)
        {
            GunSelectionPanel.SetActive(false);
            MainPnl.SetActive(true);

        }
        else if (SniperLevelPnl.activeInHierarchy==true)
        {
            SniperLevelPnl.SetActive(false);
            GunSelectionPanel.SetActive(true);
            // Reapplies the sniper layout, which also checks the gun-buy tutorial again.
            SniperPanelSetting();
        }
        else if (MGLevelPnl.activeInHierarchy==true)
        {
            MGLevelPnl.SetActive(false);
            GunSelectionPanel.SetActive(true);
            MGPanelSetting();
        }
        else if (MissionObjectivePnl.activeInHierarchy)
        {
            for (int i = 0; i < SniperLevelObjectives.Length; i++)
            {
                SniperLevelObjectives[i].SetActive(false);
            }
            MissionObjectivePnl.SetActive(false);
        }
        else if (MainPnl.activeInHierarchy==true)
        {
            // Passes the quit ad type to SDK.ShowAD. This method itself neither quits nor opens
            // ExitPanl.
            SDK.ShowAD(ADType.AD_QuitGame);
        }
    }
    /// <summary>
    /// Same cleanup as the mission-objective branch of BackButtonFnc, without the other panel
    /// checks. It does nothing when that panel is closed.
    /// </summary>
    public void DinoOffFnc()
    {
        if (MissionObjectivePnl.activeInHierarchy)
        {
            for (int i = 0; i < SniperLevelObjectives.Length; i++)
            {
                SniperLevelObjectives[i].SetActive(false);
            }
            MissionObjectivePnl.SetActive(false);
        }
    }
    /// <summary>
    /// Arranges the gun selection panel for the sniper view. It shows the MG switch button as
    /// non-interactable, puts the sniper image in front, shows the sniper data, and hides the
    /// sniper button. It then asks gunUpgradeSystem to refresh, and finally decides whether the
    /// gun-buy tutorial appears.
    /// </summary>
    public void SniperPanelSetting()
    {
        MGButton.SetActive(true);
        MGButton.GetComponent<Button>().interactable = false;
        // UI siblings with higher indices draw later, so index 1 places the sniper image over the
        // MG image at index 0. MGPanelSetting swaps the two.
        SniperImage.GetComponent<RectTransform>().SetSiblingIndex(1);
        MGImage.GetComponent<RectTransform>().SetSiblingIndex(0);
        MGData.SetActive(false);
        SniperData.SetActive(true);
        SniperButton.SetActive(false);
        gunUpgradeSystem.WeaponNotMainButtonFnc();
        gunUpgradeSystem.PanelStartSetting();

        // The buy tutorial appears only at stage 0, while Gun1 is unowned and cash is at least
        // 300. The first-run cash of 550 meets that amount, so a fresh install sees it.
        if (PlayerPrefs.GetInt("GunBuyTaturial", 0) == 0 && PlayerPrefs.GetInt("Gun1") == 0 && PlayerPrefs.GetInt("TotalCash") >= 300)
        {
            TaturialText.text = "购买你的第一把枪开始狩猎 !";
            GunPanelTaturialImage.SetActive(true);
            TopBar.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("GunBuyTaturial", 0) == 0)
        {
            PlayerPrefs.SetInt("GunBuyTaturial", 1);
        }
    }
    /// <summary>
    /// Called after the first purchase. It hides the buy prompt and marks the stage done, so
    /// SniperPanelSetting will not show it again.
    /// </summary>
    public void BuyButtonCompleteTaturial()
    {
        GunPanelTaturialImage.SetActive(false);
        TopBar.SetActive(false);
        PlayerPrefs.SetInt("GunBuyTaturial", 1);
    }
    /// <summary>
    /// Mirror of SniperPanelSetting for the MG view, with the roles of the buttons, images and data
    /// swapped. It calls MGGunShowImageFnc instead of PanelStartSetting, always shows MGNextButton,
    /// and has no tutorial check.
    /// </summary>
    public void MGPanelSetting()
    {
        SniperButton.SetActive(true);
        SniperButton.GetComponent<Button>().interactable = false;
        SniperImage.GetComponent<RectTransform>().SetSiblingIndex(0);
        MGImage.GetComponent<RectTransform>().SetSiblingIndex(1);
        MGData.SetActive(true);
        SniperData.SetActive(false);
        MGButton.SetActive(false);
        gunUpgradeSystem.MGGunShowImageFnc();
        gunUpgradeSystem.WeaponNotMainButtonFnc();
        MGNextButton.SetActive(true);
    }
    /// <summary>
    /// Writes first-run defaults in two blocks, each guarded by a key that reads 0 only when it was
    /// never set. Each block sets its own guard key last among its writes, so it runs once per
    /// install.
    /// </summary>
    void IntiPlayerPrefs()
    {
        // A fresh install gets music 0.5, sound 1, sensitivity 0.2, 550 cash and level 1 unlocked.
        // A stored LevelUnlock of 1 or more skips all of this.
        if (PlayerPrefs.GetInt("LevelUnlock", 0) == 0)
        {
            PlayerPrefs.SetFloat("Music", 0.5f);
            PlayerPrefs.SetFloat("Sound", 1);
            PlayerPrefs.SetFloat("Sensitivity", 0.2f);
            PlayerPrefs.SetInt("TotalCash", 550);
            PlayerPrefs.SetInt("LevelUnlock", 1);
        }
        // Guarded separately by MGLevelUnlock. A profile that already has LevelUnlock but no MG
        // keys still gets the profile picture, name, gems and MG defaults without losing its
        // sniper progress.
        if (PlayerPrefs.GetInt("MGLevelUnlock", 0) == 0)
        {
            PlayerPrefs.SetInt("MyPic", 1);
            // The integer overload of Random.Range excludes its maximum, so the generated name
            // ends in a number from 56789 to 98764.
            int randomNum = Random.Range(56789, 98765);
            PlayerPrefs.SetString("UserName", "User " + randomNum);
            PlayerPrefs.SetInt("TotalGems", 2);
            PlayerPrefs.SetInt("MG1Level", 0);
            PlayerPrefs.SetInt("MG2Level", 0);
            // Runs after the first block, so a fresh install sees LevelUnlock 1 and gets
            // DinoKillCount 0. Only a profile already past level 6 starts at 13.
            if (PlayerPrefs.GetInt("LevelUnlock") > 6)
            {
                PlayerPrefs.SetInt("DinoKillCount", 13);
            }

            else
            {
                PlayerPrefs.SetInt("DinoKillCount", 0);
            }
            // Likewise, a fresh install is tagged NEWUSER, because LevelUnlock was just set to 1.
            // Any higher stored LevelUnlock gives OLDUSER.
            if (PlayerPrefs.GetInt("LevelUnlock") > 1)
            {
                PlayerPrefs.SetString("IAm", "OLDUSER");
            }
            else
            {
                PlayerPrefs.SetString("IAm", "NEWUSER");
            }
            PlayerPrefs.SetInt("MGLevelUnlock", 1);
        }
    }

    /// <summary>
    /// PlayOneShot layers the clip over anything already playing on SoundAudioSource and leaves the
    /// source's own clip unchanged. The two methods below behave the same.
    /// </summary>
    public void PlayBuyAudioClip()
    {
        SoundAudioSource.PlayOneShot(buyAudioclip);
    }
    public void PlayBuyGemSound()
    {
        SoundAudioSource.PlayOneShot(gemAudioClip);
    }
    public void PlayInappSound()
    {
        SoundAudioSource.PlayOneShot(inAppSound);
    }
}
