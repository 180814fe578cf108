/*
 * Plays hunt levels in scene 2 and checks objectives, win and loss panels, rewards and saved
 * progress, dino behaviour, and the scope and pause controls. Hunt wipes prefs, writes the level,
 * its unlock and the gun stats the shop would save, seeds Random from the level, and starts the
 * scene keeping those prefs. A test may call Hunt again to restart on another level. Shoot aims at
 * a named hit zone and taps Fire1. Won and Failed check the end panel, Won also checks the cash
 * text and the stopped time scale, and both fail on any "Exception" in the log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SniperTests
{
    /// <summary>Opens the hunt at a level, with the gun's prefs as the shop saves them.</summary>
    static void Hunt(int level, int damage = 50, int clip = 5)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Level", level);
        // The unlock equals the level, so a win should raise it by exactly one.
        PlayerPrefs.SetInt("LevelUnlock", level);
        PlayerPrefs.SetInt("Damage", damage);
        PlayerPrefs.SetInt("ClipSize", clip);
        // These become the scope slider's minimum (20) and its starting value (60).
        PlayerPrefs.SetInt("ZoomValue", 20);
        PlayerPrefs.SetInt("ZoomMax", 60);
        Random.InitState(level);
        Game.Start(2, true);
    }

    static void Shoot(string target) { Game.Run("aim " + target, "press Fire1", "wait 0.05", "release Fire1"); }
    /// <summary>
    /// Uses activeInHierarchy, so an object counts as hidden if any of its parents is inactive.
    /// </summary>
    static bool Shown(string path) { return Host.Find(path).activeInHierarchy; }
    static string Text(string path) { return Game.Find<Text>(path).text; }
    const string Panel = "Canvas/MainPanel/";

    static void Won(string cash)
    {
        Assert.True(Shown("Canvas/LevelCompletePnl"));
        Assert.Equal(cash, Text("Canvas/LevelCompletePnl/LevelCashText"));
        // A won level stops time.
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    static void Failed()
    {
        Assert.True(Shown("Canvas/LevelFailedPanl"));
        Assert.False(Shown("Canvas/LevelCompletePnl"));
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    [Fact]
    public void Level1StillStegoFallsToTheBulletCamera()
    {
        Hunt(1);
        Game.Run("wait 1", "press Aim", "wait 0.2");
        Assert.Equal("杀死1条剑龙:", Text(Panel + "Type1/Line1/Goal"));
        // A head shot on level 1's objective starts the bullet camera: time slows to 0.1 and the
        // kill is not counted yet.
        Shoot("Stegosaurus(Clone)/Head");
        Game.Run("wait 1");
        Assert.True(Game.Find<TimeManager>("Manager").enabled);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.NotNull(Host.Find("ActionCamBullet(Clone)"));
        Assert.Equal(0, GameManager.DinoKilled);
        // The 25-second wait lets the bullet camera run to its end.
        Game.Run("wait 25");
        Assert.Equal("HeadShot", Game.Find<Animator>("Canvas/ShotTextPanel/ShotText").current);
        // The $25 reward is saved as TotalCash, along with DinoKillCount 1 and LevelUnlock raised
        // from 1 to 2.
        Won("$ 25");
        Assert.Equal(25, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("DinoKillCount"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelUnlock"));
    }

    [Fact]
    public void Level2PreyTwoKillsWin()
    {
        Hunt(2);
        Game.Run("wait 3", "press Aim", "wait 0.2");
        Shoot("Parasaurolophus(Clone)/Head");
        Game.Run("wait 5");
        // The count shows kills so far; the second kill wins $50.
        Assert.Equal("1", Text(Panel + "Type1/Line1/Count"));
        Shoot("Parasaurolophus(Clone)/Head");
        Game.Run("wait 25");
        Won("$ 50");
    }

    [Fact]
    public void Level3FlyerShotDownWins()
    {
        Hunt(3);
        Game.Run("wait 3", "press Aim", "wait 0.2");
        // Level 3's flyer falls to a body shot and the level is won within 3 s, with the scope
        // still showing its name.
        Shoot("Quetzalcoatlus(Clone)/Body");
        Game.Run("wait 3");
        Won("$ 50");
        Assert.Equal("QUETZALCOATLUS", Text(Panel + "NameImage/DinoName"));
    }

    [Fact]
    public void Level5InfraredTutorialThenHeadShotWins()
    {
        Hunt(5);
        Game.Run("wait 1");
        // Level 5 first shows the black infrared tutorial image and hides the fire button.
        Assert.True(Shown(Panel + "ZoomControls/InfraredTaturialBlackImage"));
        Assert.False(Shown(Panel + "FireButton"));
        Game.Run("press Aim", "wait 0.5");
        // Aiming moves the tutorial image to sibling index 1 in its parent, which changes its draw
        // order.
        Assert.Equal(1, Host.Find(Panel + "ZoomControls/InfraredTaturialBlackImage").transform.GetSiblingIndex());
        Assert.True(Shown(Panel + "InfaradButton"));
        // Using infrared saves InfraredTut, restores the fire button, reveals the raptor's
        // infrared head and drains the meter to about 0.9 in 2 s.
        Game.Run("click Manager InfardButtonFnc", "wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("InfraredTut"));
        Assert.True(Shown(Panel + "FireButton"));
        Assert.False(Shown(Panel + "ZoomControls/InfraredTaturialBlackImage"));
        Assert.True(Shown("Velociraptor(Clone)/InfraredHead"));
        Assert.InRange(Game.Find<Image>(Panel + "InfaradButton/InfaradMeter").fillAmount, 0.85f, 0.95f);
        Shoot("Velociraptor(Clone)/Head");
        Game.Run("wait 25");
        Won("$ 50");
    }

    [Fact]
    public void Level11CountsStandBesideTheirSpeciesToTheWin()
    {
        Hunt(11, 150, 10);
        Game.Run("wait 1", "press Aim", "wait 0.2");
        Shoot("Velociraptor(Clone)/Head");
        Game.Run("wait 0.1");
        // Counts show remaining targets: after one raptor, 2 of the 3 raptors and all 3 stegosaurs
        // remain.
        Assert.Equal("杀死3只迅猛龙: ", Text(Panel + "Type2/Line1/Goal"));
        Assert.Equal("2", Text(Panel + "Type2/Line1/Count"));
        Assert.Equal("3", Text(Panel + "Type2/Line2/Count"));
        Game.Run("wait 1");
        Shoot("Stegosaurus(Clone)/Head");
        Game.Run("wait 5.7");
        Shoot("Velociraptor(Clone)/Head");
        Game.Run("wait 1");
        Shoot("Stegosaurus(Clone)/Head");
        Game.Run("wait 5.9");
        Shoot("Velociraptor(Clone)/Head");
        Game.Run("wait 1");
        Assert.True(Shown(Panel + "Type2/Line1/Ok"));
        Assert.Equal("1", Text(Panel + "Type2/Line2/Count"));
        Shoot("Stegosaurus(Clone)/Head");
        Game.Run("wait 25");
        Won("$ 600");
    }

    [Fact]
    public void Level25SpawnsItsParasaurAndTyrannosaurWithTheirOwnScripts()
    {
        Hunt(25);
        Game.Run("wait 7");
        // At 7 s, level 25's parasaur has MyNum 3 and its tyrannosaur has ShotTypeToKilled 1.
        Assert.Equal(3, Game.Find<WalkingDinoScript>("Parasaurolophus(Clone)").MyNum);
        Assert.Equal(1, Game.Find<PredatorDinoScript>("Tyrannosaurus(Clone)").ShotTypeToKilled);
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    [Fact]
    public void TimerRunningOutFailsTheLevel()
    {
        Hunt(1);
        Game.Run("wait 2");
        // Two seconds in, the clock reads 2:28, so it started at 2:30; 151 more seconds run it
        // out.
        Assert.Equal("02 : 28", Text(Panel + "TimeText"));
        Game.Run("wait 151");
        Assert.Equal("00 : 00", Text(Panel + "TimeText"));
        Failed();
        // A failed level pays nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void ChargingPredatorBitesThePlayerToDeath()
    {
        Hunt(4);
        // Firing draws level 4's Spinosaurus into its attack within 15 s, before any bite has
        // landed.
        Game.Run("wait 1", "press Fire1", "wait 0.1", "release Fire1", "wait 15");
        Assert.True(Game.Find<PredatorDinoScript>("Spinosaurus(Clone)").InAttack);
        Assert.Equal(1000f, Game.Find<playercontroller>("playerController").hitpoints);
        Game.Run("wait 12");
        // 12 s later, 100-point bites have taken the player to between 500 and 900; 8 s more bring
        // the health to 0.
        Assert.InRange(Game.Find<playercontroller>("playerController").hitpoints, 500f, 900f);
        Game.Run("wait 8");
        Assert.True(playercontroller.PlayerDied);
        Assert.Equal(0f, Game.Find<Slider>(Panel + "PlayerHealth").value);
        Failed();
    }

    [Fact]
    public void PreyFleeFromFireIntoTheEscapeExceptOnLevel2()
    {
        // On level 7 a shot makes the Diplodocus run toward RunPoints[0], and 20 s later it has
        // reached the escape.
        Hunt(7);
        Game.Run("wait 1", "press Fire1", "wait 0.1", "release Fire1");
        WalkingDinoScript diplo = Game.Find<WalkingDinoScript>("Diplodocus(Clone)");
        Assert.True(diplo.InRun);
        Assert.Equal(diplo.RunPoints[0].transform.position, diplo.GetComponent<UnityEngine.AI.NavMeshAgent>().destination);
        Game.Run("wait 20");
        Assert.Equal(1, GameManager.DinoReached);
        // On a level 2 restart, the Parasaurolophus does not flee from the shot.
        Hunt(2);
        Game.Run("wait 1", "press Fire1", "wait 0.1", "release Fire1");
        Assert.False(Game.Find<WalkingDinoScript>("Parasaurolophus(Clone)").InRun);
    }

    [Fact]
    public void PreyWalkingTheirRouteToTheEscapeFailTheLevel()
    {
        Hunt(2);
        // Left alone for 36 s, all three level 2 prey reach the escape, their indicators are
        // removed and the level fails.
        Game.Run("wait 36");
        Assert.Equal(3, GameManager.DinoReached);
        Assert.Empty(Game.Find<Greyman.OffScreenIndicator>("IndicatorCanvas").targets);
        Failed();
    }

    [Fact]
    public void FlyerCarriesThePlayerOff()
    {
        Hunt(3);
        Game.Run("wait 3");
        FlyDino flyer = Game.Find<FlyDino>("Quetzalcoatlus(Clone)");
        Vector3 last = flyer.FlyMovingPoints[2].transform.position;
        float nearest = float.MaxValue;
        // Samples every 0.1 s for 240 steps (24 s), keeping the flyer's closest approach to its
        // third fly point.
        for (int i = 0; i < 240; i++, Game.Run("wait 0.1")) nearest = Mathf.Min(nearest, Vector3.Distance(flyer.transform.position, last));
        Assert.True(nearest <= 1.5f);
        // While carried off, the player object is gone, IsPlayerPick is set and the main panel is
        // hidden; 15 s later the player is dead.
        Assert.Null(Host.Find("playerController"));
        Assert.True(GameManager.IsPlayerPick);
        Assert.False(Shown("Canvas/MainPanel"));
        Game.Run("wait 15");
        Assert.True(playercontroller.PlayerDied);
        Failed();
    }

    [Fact]
    public void ScopeShowsTheAimedDinoAndTheZoom()
    {
        Hunt(1);
        Game.Run("wait 1", "aim Stegosaurus(Clone)/Head", "press Aim", "wait 0.2");
        Assert.True(Shown("Canvas/ZoomImage"));
        Assert.Equal("STEGOSAURUS", Text(Panel + "NameImage/DinoName"));
        // Distance is shown in whole metres.
        Assert.Equal("76 m", Text(Panel + "NameImage/DinoDistance"));
        // Aiming at a dino turns the crosshair red and gives the dino the outline material.
        Assert.Equal(Color.red, Game.Find<Image>(Panel + "Aim").color);
        Assert.Equal("OutLineMaterial", Game.Find<SkinnedMeshRenderer>("Stegosaurus(Clone)/Stegosaurus").material.name);
        Slider zoom = Game.Find<Slider>(Panel + "ZoomControls/ZoomSlider");
        Assert.Equal(20f, zoom.minValue);
        // The slider takes ZoomValue 20 as its minimum and starts at ZoomMax 60; setting 30 shows
        // "30x" and sets the scope camera's field of view to 30.
        Assert.Equal(60f, zoom.value);
        zoom.value = 30;
        Assert.Equal("30x", Text(Panel + "ZoomControls/ZoomSlider/ZoomText"));
        Assert.Equal(30f, Game.Find<Camera>("playerController/CameraHolder/FPCamera/arms@sniper/ScopeCamera").fieldOfView);
        Game.Run("release Aim", "wait 0.1");
        Assert.False(Shown("Canvas/ZoomImage"));
    }

    [Fact]
    public void HitZonesDamageAndOnlyTheObjectivesShotCounts()
    {
        Hunt(4, 30);
        Game.Run("wait 1", "press Aim", "wait 0.2");
        Shoot("Spinosaurus(Clone)/Body");
        Game.Run("wait 0.1");
        Assert.Equal("BodyShot", Game.Find<Animator>("Canvas/ShotTextPanel/ShotText").current);
        // The 30-damage body shot leaves 20 health.
        Assert.Equal(20f, Game.Find<PredatorDinoScript>("Spinosaurus(Clone)").Health);
        Game.Run("wait 1");
        Shoot("Spinosaurus(Clone)/Head");
        Game.Run("wait 0.1");
        Assert.Equal("HeadShot", Game.Find<Animator>("Canvas/ShotTextPanel/ShotText").current);
        // The head shot kills (tag Dead), yet DinoKilled stays 0 and the count stays 2: that kill
        // is not counted toward level 4's objective.
        Assert.Equal("Dead", Host.Find("Spinosaurus(Clone)").tag);
        Assert.Equal(0, GameManager.DinoKilled);
        Assert.Equal("2", Text(Panel + "Type1/Line1/Count"));
    }

    [Fact]
    public void AnEarlierLevelsAnyShotRuleDoesNotLetAWrongShotStartTheBulletCamera()
    {
        // Level 10 runs first, so its shot rule has been in effect before the restart on level 4
        // with the same prefs.
        Hunt(10, 100);
        Game.Run("wait 0.5");
        PlayerPrefs.SetInt("Level", 4);
        Game.Start(2, true);
        Game.Run("wait 1", "press Aim", "wait 0.2");
        GameManager.DinoKilled = 1;
        Shoot("Spinosaurus(Clone)/Head");
        // On level 4 the head is the wrong zone, so no bullet camera may start despite level 10's
        // rule having run before.
        Assert.Null(Host.Find("ActionCamBullet(Clone)"));
    }

    [Fact]
    public void ButtonsPauseResumeRestartAndLeave()
    {
        Hunt(1);
        Game.Run("wait 2", "click Manager PauseBtnFnc", "wait 3");
        // Paused for 3 s, the clock stays at 2:28.
        Assert.Equal("02 : 28", Text(Panel + "TimeText"));
        Game.Run("click Manager ResumeFnc", "wait 3", "click Manager ButtonclickSound");
        // Resumed for 3 s, it reaches 2:25, and ButtonclickSound plays the button's audio.
        Assert.Equal("02 : 25", Text(Panel + "TimeText"));
        Assert.True(Game.Find<AudioSource>("Canvas/ButtonSound").isPlaying);
        Game.Run("click Manager RestartButtonFnc", "wait 1");
        // Restart resets the clock, so 1 s later it reads 2:29.
        Assert.Equal("02 : 29", Text(Panel + "TimeText"));
        Game.Run("click Manager PauseBtnFnc", "click Manager MainMenuButton", "wait 0.1");
        // Leaving for the main menu from pause loads scene 1 and restores a time scale of 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
        Hunt(1);
        Game.Run("wait 1", "click Manager NextButtonFnc");
        // Next sets NextButtonClick, and the menu then opens on the gun panel's sniper data.
        Assert.True(GameManager.NextButtonClick);
        Game.Run("wait 0.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("MainMenu/GunSelectionPanel/SniperData"));
    }
}
