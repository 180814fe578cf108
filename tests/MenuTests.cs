/*
 * Drives the main menu scene through the Game and Host helpers and checks the PlayerPrefs it
 * writes and the UI it shows. It covers first-run defaults, settings, the profile, level choice,
 * back-button order, player level, the pagers and the animated bars. Tests that need saved
 * progress start the menu once so it fills its defaults, overwrite chosen keys, then start again
 * keeping prefs so the menu reads them at startup. The other tests drive the UI with scripted
 * Game.Run steps and then read objects back by hierarchy path.
 */
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The trailing slash lets page and level names be appended directly; the pager test trims it
    /// off to reach the Pages object itself.
    /// </summary>
    const string Levels = "MainMenu/SniperLevelPnl/Pager/Pages/";

    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as hidden, and a path
    /// that finds nothing is reported as hidden rather than throwing.
    /// </summary>
    static bool Shown(string path) { return Host.Find(path) != null && Host.Find(path).activeInHierarchy; }

    /// <summary>Starts the menu once on empty prefs, then again with the given saved progress.</summary>
    static void StartWith(params (string key, int value)[] prefs)
    {
        Game.Start(1);
        Game.Run("wait 0.1");
        // Written between the two starts so these values replace whatever the first start saved as
        // defaults.
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        // keepPrefs makes this start read the values just written instead of beginning from empty
        // prefs.
        Game.Start(1, keepPrefs: true);
        Game.Run("wait 0.1");
    }

    [Fact]
    public void FirstRunFillsThePrefsAndShowsThem()
    {
        Game.Start(1);
        Game.Run("wait 1");
        // On empty prefs the menu is expected to save 550 cash, 2 gems, and only the first sniper
        // and MG levels unlocked.
        Assert.Equal(new[] { 550, 2, 1, 1 }, new[] { "TotalCash", "TotalGems", "LevelUnlock", "MGLevelUnlock" }.Select(PlayerPrefs.GetInt));
        // The generated name is "User " followed by exactly five digits.
        Assert.Matches(@"^User \d{5}$", PlayerPrefs.GetString("UserName"));
        // Each label must show the saved value, including the name that was generated just above.
        Assert.Equal(new[] { "550", "2", PlayerPrefs.GetString("UserName"), "等级 1", "等级 1" },
            new[] { "TotalCashText", "TotalGemsText", "ProfileNameText", "SniperLevelText", "MGLevelText" }.Select(t => Game.Find<Text>("MainMenu/" + t).text));
        // With LevelUnlock at 1 only Level1 is playable; Level2's button is disabled and its lock
        // is shown.
        Assert.True(Game.Find<Button>(Levels + "Page1/Level1/Button").interactable);
        Assert.False(Game.Find<Button>(Levels + "Page1/Level2/Button").interactable);
        Assert.True(Host.Find(Levels + "Page1/Level2/Lock").activeSelf);
    }

    [Fact]
    public void SettingsAreSavedAppliedAndReadByTheHuntCamera()
    {
        Game.Start(1);
        // The sliders are moved while the panel is open, and closing through settingclosebtnfnc is
        // what the next assertions rely on to have saved them.
        Game.Run("wait 0.1", "click MainMenu/SettingPnl SetActive true", "type MainMenu/SettingPnl/MusicSlider 0.25",
            "type MainMenu/SettingPnl/SoundSlider 0.6", "type MainMenu/SettingPnl/SensitivitySlider 0.5", "click MainMenu settingclosebtnfnc");
        Assert.Equal((0.25f, 0.6f, 0.5f), (PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Sound"), PlayerPrefs.GetFloat("Sensitivity")));
        // Music is applied to the menu's own music source, while sound is applied to the global
        // AudioListener volume.
        Assert.Equal((0.25f, 0.6f), (Game.Find<AudioSource>("MainMenu/MusicAudioSource").volume, AudioListener.volume));
        // Level 1 makes scene 2 open a hunt, and keepPrefs carries the saved sensitivity into it.
        PlayerPrefs.SetInt("Level", 1);
        Game.Start(2, keepPrefs: true);
        Transform camera = Host.Find("playerController/CameraHolder/FPCamera").transform;
        Game.Run("wait 0.1");
        float pitch = camera.localEulerAngles.x;
        // A Mouse Y axis of 10 held for about one 60 Hz frame at sensitivity 0.5 should tilt the
        // camera by -5 degrees. DeltaAngle absorbs the 0/360 wrap of localEulerAngles, and
        // precision 2 compares to two decimals.
        Game.Run("axis Mouse Y 10", "wait 0.017", "axis Mouse Y 0");
        Assert.Equal(-5f, Mathf.DeltaAngle(pitch, camera.localEulerAngles.x), 2);
    }

    [Fact]
    public void PictureAndNameAreKeptForTheNextStart()
    {
        Game.Start(1);
        // Picture 4 is chosen and a name typed; the label must update immediately, before any
        // restart.
        Game.Run("wait 0.1", "click MainMenu PicImgChangefnc 4", "type MainMenu/ProfileImageChangePnl/NameInput Rex Hunter");
        Assert.Equal("Rex Hunter", Game.Find<Text>("MainMenu/ProfileNameText").text);
        // A restart that keeps prefs checks that both choices were saved and restored, with only
        // the chosen picture's highlight active.
        Game.Start(1, keepPrefs: true);
        Game.Run("wait 0.1");
        Assert.Equal("Pic4", Game.Find<Image>("MainMenu/MainProfilePic").sprite.name);
        Assert.True(Host.Find("MainMenu/ProfileImageChangePnl/Highlight4").activeSelf);
        Assert.False(Host.Find("MainMenu/ProfileImageChangePnl/Highlight1").activeSelf);
        Assert.Equal("Rex Hunter", Game.Find<Text>("MainMenu/ProfileNameText").text);
    }

    [Fact]
    public void LevelChoiceShowsDifficultyTutorialAndOpensTheScene()
    {
        Game.Start(1);
        Game.Run("wait 0.1");
        // Invoking onClick runs the button's listeners directly, without a pointer event.
        Game.Find<Button>(Levels + "Page1/Level6/Button").onClick.Invoke();
        // Choosing level 6 saves it and sets the menu's scene number to 2.
        Assert.Equal((6, 2), (PlayerPrefs.GetInt("Level"), Game.Find<MainMenu>("MainMenu").SceneNum));
        Assert.Equal(Color.red, Game.Find<Image>("MainMenu/MissionObjectivePnl/WarningButton/Icon").color);
        Assert.True(Shown("MainMenu/TopBar") && Shown("MainMenu/MissionObjTaturialImage"));
        // Finishing the upgrade tutorial saves its flag; the warning handler then hides the top
        // bar and the dino objective text and shows the warning text.
        Game.Run("click MainMenu UpgradeTaturialComplete", "click MainMenu WarrningDownFnc");
        Assert.Equal(1, PlayerPrefs.GetInt("GunUpdateTaturial"));
        Assert.False(Shown("MainMenu/TopBar") || Shown("MainMenu/MissionObjectivePnl/DinoObjText"));
        Assert.True(Host.Find("MainMenu/MissionObjectivePnl/WarrningText").activeSelf);
        // An MG level button followed by Play saves MGLevel 4 and loads build index 4.
        Game.Find<Button>("MainMenu/MGLevelPnl/Pager/Pages/Page1/Level4/Button").onClick.Invoke();
        Game.Run("click MainMenu PlayButtonFnc", "wait 0.1");
        Assert.Equal((4, 4), (PlayerPrefs.GetInt("MGLevel"), SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void BackClosesOverlaysThenPanelsThenAsksForTheQuitAd()
    {
        Game.Start(1);
        // Panels are opened with SetActive to build a stack: gun selection replaces the main
        // panel, then the cash panel opens on top. SniperPanelSetting also brings up the gun
        // tutorial image while the daily reward panel is still showing.
        Game.Run("wait 0.1", "click MainMenu/MainPnl SetActive false", "click MainMenu/GunSelectionPanel SetActive true",
            "click MainMenu SniperPanelSetting", "click MainMenu/CashPanel SetActive true");
        Assert.True(Shown("MainMenu/GunPanelTaturialImage") && Shown("DailyReward/DailyRewardPanel"));
        // After buying and finishing the buy tutorial, a single back press must close both
        // overlays but leave the cash panel open.
        Game.Run("click MainMenu BuyBtnFnc", "click MainMenu BuyButtonCompleteTaturial", "click MainMenu BackButtonFnc");
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Gun1"), PlayerPrefs.GetInt("GunBuyTaturial")));
        Assert.False(Shown("DailyReward/DailyRewardPanel") || Shown("MainMenu/GunPanelTaturialImage"));
        Assert.True(Shown("MainMenu/CashPanel"));
        // Two more presses close the cash panel and then the gun selection, returning to the main
        // panel without requesting the quit ad.
        Game.Run("click MainMenu BackButtonFnc", "click MainMenu BackButtonFnc");
        Assert.True(Shown("MainMenu/MainPnl") && !Shown("MainMenu/GunSelectionPanel"));
        Assert.DoesNotContain("AD_QuitGame", Game.Log.ToString());
        // Back from the MG level panel returns to the gun panel's MG data, not to the main panel.
        Game.Run("click MainMenu/MGLevelPnl SetActive true", "click MainMenu BackButtonFnc");
        Assert.True(Shown("MainMenu/GunSelectionPanel/MGData") && !Shown("MainMenu/MGLevelPnl"));
        Game.Run("click MainMenu/GunSelectionPanel SetActive false", "click MainMenu/MissionObjectivePnl SetActive true", "click MainMenu DinoOffFnc");
        Assert.False(Shown("MainMenu/MissionObjectivePnl"));
        // With nothing left open, back requests the quit ad, which shows up in the log.
        Game.Run("click MainMenu BackButtonFnc");
        Assert.Contains("AD_QuitGame", Game.Log.ToString());
    }

    [Fact]
    public void KillsMakeThePlayerLevelAndLevel6ShowsTheMGUnlockOnce()
    {
        StartWith(("DinoKillCount", 12), ("LevelUnlock", 6));
        Slider bar = Game.Find<Slider>("MainMenu/MainPnl/PlayerLevel/PlayerLevelSlider");
        // 12 kills fall in the band from 10 to 20, so the bar spans 10 to 20 at value 12 and the
        // level text reads 3.
        Assert.Equal((10f, 20f, 12f), (bar.minValue, bar.maxValue, bar.value));
        Assert.Equal("等级 3", Game.Find<Text>("MainMenu/MainPnl/PlayerLevel/PlayerLevelText").text);
        // Reaching sniper level 6 shows the MG unlock notice instead of the unlock button.
        Assert.True(Shown("MainMenu/MainPnl/PlayerLevel/MGUnlockShow") && !Shown("MainMenu/MainPnl/PlayerLevel/MGModeUnlockButton"));
        // A second start with the same prefs must not show the notice again, so its first showing
        // has to be saved.
        Game.Start(1, keepPrefs: true);
        Game.Run("wait 0.1");
        Assert.False(Shown("MainMenu/MainPnl/PlayerLevel/MGUnlockShow"));
    }

    [Fact]
    public void PagersOpenOnTheHighestUnlockedPageAndSnapAfterADrag()
    {
        StartWith(("LevelUnlock", 25), ("MGLevelUnlock", 11));
        // The 3-second wait lets both pagers finish moving to their start pages.
        Game.Run("click MainMenu/SniperLevelPnl SetActive true", "click MainMenu/MGLevelPnl SetActive true", "wait 3");
        RectTransform pages = Game.Find<RectTransform>(Levels.TrimEnd('/'));
        // At 800 units per page, -1600 is the third sniper page; MGLevelUnlock 11 gives -800, the
        // second MG page, with its second dot lit.
        Assert.Equal(-1600f, pages.anchoredPosition.x, 0);
        Assert.Equal(-800f, Game.Find<RectTransform>("MainMenu/MGLevelPnl/Pager/Pages").anchoredPosition.x, 0);
        Assert.Equal("OnImageDot", Game.Find<Image>("MainMenu/MGLevelPnl/Pager/SecondDotImage").sprite.name);
        Game.Run("click MainMenu/SniperLevelPnl/Pager StartDrag");
        // Dropped at -1000, the pages sit 200 from -800 and 600 from -1600, so on release they
        // should snap to the nearer second page.
        pages.anchoredPosition = new Vector2(-1000, 0);
        Game.Run("click MainMenu/SniperLevelPnl/Pager EndDrag", "wait 3");
        Assert.Equal(-800f, pages.anchoredPosition.x, 0);
        Assert.Equal("OnImageDot", Game.Find<Image>("MainMenu/SniperLevelPnl/Pager/SecondDotImage").sprite.name);
    }

    [Fact]
    public void BarsPanelsFactAndTypewriter()
    {
        Game.Start(1);
        // After 0.35 s the typewriter has written only a prefix of the 15-character story, hence
        // the strict bound below 15.
        Game.Run("wait 0.35");
        string story = Game.Find<Text>("MainMenu/MainPnl/StoryText").text;
        Assert.True(story.Length > 0 && "Hunt them down.".StartsWith(story) && story.Length < 15);
        // Re-enabling the main panel fills in a dino fact.
        Game.Run("click MainMenu/MainPnl SetActive false", "click MainMenu/MainPnl SetActive true");
        Assert.NotEmpty(Game.Find<Text>("MainMenu/MainPnl/DinoFact/QText").text);
        // After 2 more seconds the story is complete; loadMenu_Bars and Calling_DescPanel slide
        // the bars and the description panel in.
        Game.Run("wait 2", "click MainMenu loadMenu_Bars", "click MainMenu/SniperLevelPnl SetActive true", "click MainMenu/SniperLevelPnl Calling_DescPanel");
        Assert.Equal("Hunt them down.", Game.Find<Text>("MainMenu/MainPnl/StoryText").text);
        Assert.True(Game.Find<GUIAnimFREE>("MainMenu/MainPnl/RightBar").movedIn && Game.Find<GUIAnimFREE>("MainMenu/SniperLevelPnl/desc_panel").movedIn);
        // ResetMenu_Bars and resetDescPanel move them back out.
        Game.Run("click MainMenu ResetMenu_Bars", "click MainMenu/SniperLevelPnl resetDescPanel");
        Assert.False(Game.Find<GUIAnimFREE>("MainMenu/MainPnl/LeftBar").movedIn || Game.Find<GUIAnimFREE>("MainMenu/SniperLevelPnl/desc_panel").movedIn);
        // GameObjectFalseFnc deactivates the object it is attached to.
        Game.Run("click MainMenu/GunSelectionPanel/NotEnoughCash SetActive true", "click MainMenu/GunSelectionPanel/NotEnoughCash GameObjectFalseFnc");
        Assert.False(Host.Find("MainMenu/GunSelectionPanel/NotEnoughCash").activeSelf);
    }
}
