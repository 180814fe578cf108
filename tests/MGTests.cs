/*
 * Plays the MG levels through typed commands: Begin writes level, gun and cash values into emptied
 * PlayerPrefs, seeds Random and opens the level's scene; Kill aims and fires until a given counter
 * moves; Focus checks the opening focus camera and returns to the player. Each test then checks
 * panels, reward texts, time scale and saved prefs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MGTests
{
    /// <summary>Opens an MG scene on the level that the menu saved, with the gun shop's MG values.</summary>
    static void Begin(int level, int seed)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("MGLevel", level);
        PlayerPrefs.SetInt("MGLevelUnlock", level);
        PlayerPrefs.SetInt("MGDamage", 50);
        PlayerPrefs.SetInt("MGClipSize", 40);
        PlayerPrefs.SetInt("TotalCash", 550);
        // The fixed seed repeats UnityEngine.Random's sequence on each run, so counts and reward
        // texts can be asserted exactly.
        UnityEngine.Random.InitState(seed);
        // Levels 4 and 8 leave remainder 0 and open scene 4; levels 1, 2 and 19 open scene 3.
        // keepPrefs keeps the values set above.
        Game.Start(level % 4 == 0 ? 4 : 3, true);
    }

    /// <summary>Holds Fire1 and follows the target with the aim until the kill counter moves.</summary>
    static void Kill(string target, Func<int> kills)
    {
        int before = kills();
        Game.Run("press Fire1");
        // At most 300 rounds of 0.05 s, about 15 s of game time; a target that never dies ends the
        // loop and fails the Assert.
        for (int i = 0; i < 300 && kills() == before; i++) Game.Run("aim " + target, "wait 0.05");
        Game.Run("release Fire1");
        // Exactly one kill is expected, so a jump of two between checks also fails.
        Assert.Equal(before + 1, kills());
    }

    /// <summary>
    /// A missing object and one under an inactive parent both read as not shown.
    /// </summary>
    static bool Shown(string path) { GameObject go = Host.Find(path); return go != null && go.activeInHierarchy; }

    static string Text(string path) { return Game.Find<Text>(path).text; }

    static void Focus()
    {
        Game.Run("wait 12");
        Assert.True(Shown("Canvas/DinoInfoPanel"));
        Assert.False(Shown("Canvas/MainPanel/Controls"));
        // Time is slowed to 0.002, not stopped, while the info panel shows.
        Assert.Equal(0.002f, Time.timeScale);
        Assert.Equal("title", Game.Find<AudioSource>("FocusCamera").lastPlayed.name);
        Game.Run("click FocusCamera GoBackToPlayer", "wait 1.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Host.Find("FocusCamera"));
        Assert.True(Shown("Canvas/MainPanel/Controls/Fire"));
    }

    [Fact]
    public void Level1WithTheFocusCameraIsWonAndTheTallyPaid()
    {
        Begin(1, 1);
        Focus();
        Kill("Raptor(Clone)/Head", () => MGDinoSpawnManager.DinoKilled);
        Assert.Equal(1, MGDinoSpawnManager.HeadShot);
        Assert.StartsWith("<color=red>Raptor</color>: ", Text("Canvas/MainPanel/DinoName"));
        Assert.Equal("Face3", Game.Find<Image>("Canvas/MainPanel/DinoFace").sprite.name);
        Assert.StartsWith("+ ", Text("Canvas/MainPanel/CashText(Clone)/Text"));
        Game.Run("wait 4");
        Assert.True(Shown("Canvas/MainPanel/FlyingWarning"));
        Kill("Raptor(Clone)/Head", () => MGDinoSpawnManager.DinoKilled);
        Game.Run("wait 4");
        Kill("Dilo(Clone)/Head", () => MGDinoSpawnManager.DinoKilled);
        Kill("MGFlyDino(Clone)/Body", () => MGDinoSpawnManager.DinoKilled);
        Game.Run("wait 7");
        Assert.True(Shown("Canvas/LevelCompletePanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("MGLevelUnlock"));
        Assert.Equal(4, PlayerPrefs.GetInt("DinoKillCount"));
        Assert.Equal("20", Text("Manager/DinoKilledRewardText"));
        // Three per head shot, read from the static counter, so head shots in the later kills
        // count too.
        Assert.Equal((MGDinoSpawnManager.HeadShot * 3).ToString(), Text("Manager/HeadShotRewardText"));
        Assert.Equal("100", Text("Manager/HealthBonusRewardText"));
        Game.Run("wait 6");
        Assert.Equal(0f, Time.timeScale);
        // The saved cash must equal the 550 from Begin plus the displayed score, so the paid and
        // shown totals agree.
        Assert.Equal(550 + int.Parse(Text("Manager/LevelCompleteScroeText")), PlayerPrefs.GetInt("TotalCash"));
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    [Fact]
    public void Level4BossIsWonWithAFlyersCashDropAndTheTallyPaid()
    {
        Begin(4, 2);
        Focus();
        Kill("MGFlyBoss(Clone)/Body", () => MGBossDinoSpawner.DinoKilled);
        Game.Run("wait 5");
        Assert.Equal(1, MGBossDinoSpawner.DropItemCount);
        Assert.Equal("Drop Cash +8", Text("Canvas/MainPanel/DropItem(Clone)/Text"));
        Assert.Equal("RoarClip", Game.Find<AudioSource>("MGBoss1(Clone)").lastPlayed.name);
        // The lambda gives 0 while the boss's Health is above zero and 1 after, so Kill, starting
        // from 0, waits for its death.
        Kill("MGBoss1(Clone)/Head", () => Game.Find<MGBossScript>("MGBoss1(Clone)").Health <= 0 ? 1 : 0);
        Game.Run("wait 5");
        Assert.True(Shown("Canvas/LevelCompletePanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("MGLevelUnlock"));
        Assert.Equal("204", Text("Manager/DinoKilledRewardText"));
        Assert.Equal("4", Text("Manager/DropItemRewardText"));
        Game.Run("wait 6");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(550 + int.Parse(Text("Manager/LevelCompleteScroeText")), PlayerPrefs.GetInt("TotalCash"));
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    [Fact]
    public void WalkersKillThePlayerAndTheLevelFails()
    {
        Begin(19, 1);
        playercontroller player = Game.Find<playercontroller>("playerController");
        // Up to 600 steps of 0.1 s, about 60 s, until the first hit changes hitpoints from 1000.
        for (int i = 0; i < 600 && player.hitpoints == 1000; i++) Game.Run("wait 0.1");
        Assert.True(Game.Find<Slider>("Canvas/MainPanel/HealthBar").value < 1f);
        // HealthBar drops at once while HealthBar2 still reads 1; 0.6 s later they match, so
        // HealthBar2 follows with a delay.
        Assert.Equal(1f, Game.Find<Slider>("Canvas/MainPanel/HealthBar2").value);
        Game.Run("wait 0.6");
        Assert.Equal(Game.Find<Slider>("Canvas/MainPanel/HealthBar").value, Game.Find<Slider>("Canvas/MainPanel/HealthBar2").value);
        MGWalikingDinoAI back = null;
        // The wait sits in the loop's step, so it runs only after a search that found nothing; 100
        // tries cover about 5 s.
        for (int i = 0; i < 100 && back == null; i++, Game.Run("wait 0.05"))
            back = Engine.SceneObjects().Select(g => g.GetComponent<MGWalikingDinoAI>()).FirstOrDefault(w => w != null && w.NearPlayer && !w.InAttack);
        Vector3 retreat = back.MyAgent.destination;
        Game.Run("wait 0.5");
        Assert.Equal(retreat, back.MyAgent.destination);
        Game.Run("wait 30");
        Assert.True(playercontroller.PlayerDied);
        Assert.True(Shown("Canvas/LevelFailedPanel"));
        Assert.Contains("MG Mini Level Failed", Game.Log.ToString());
        // Failing leaves the unlock at 19, the level played, where the wins above raised it by
        // one.
        Assert.Equal(19, PlayerPrefs.GetInt("MGLevelUnlock"));
        Assert.DoesNotContain("Exception", Game.Log.ToString());
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void BossLevelFlyersDiveTwoAtATimeAndDeathPaysHalfTheDrops()
    {
        Begin(8, 1);
        Game.Run("wait 21");
        GameObject player = Host.Find("playerController");
        // After 21 s exactly two of the spawner's flyers have the player as their
        // DestinationPoint.
        Assert.Equal(2, Game.Find<MGBossDinoSpawner>("Manager").FlyDinoList.Count(f => f.GetComponent<MGFlyBossLevel>().DestinationPoint == player));
        Assert.True(Shown("Canvas/MainPanel/FlyingWarning"));
        Kill("MGFlyBoss(Clone)/Body", () => MGBossDinoSpawner.DinoKilled);
        // Damage(1000) forces the failure instead of waiting for the enemies.
        player.GetComponent<playercontroller>().Damage(1000);
        Game.Run("wait 5");
        Assert.True(Shown("Canvas/LevelFailedPanel"));
        Assert.Equal("4", Text("Manager/LFDinoKilledRewardText"));
        Assert.Equal(8, PlayerPrefs.GetInt("MGLevelUnlock"));
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    [Fact]
    public void ButtonsPauseResumeRestartAndLeave()
    {
        Begin(2, 1);
        Game.Run("wait 1", "click Manager PauseButtonFnc", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Game.Run("click Manager ResumeFnc", "click Manager ButtonclickSound");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("click", Game.Find<AudioSource>("Canvas/ButtonSound").lastPlayed.name);
        MGDinoSpawnManager first = Game.Find<MGDinoSpawnManager>("Manager");
        Game.Run("click Manager RestartButtonFnc", "wait 0.1");
        // A new MGDinoSpawnManager instance shows the scene was loaded again, with the build index
        // still 3.
        Assert.NotSame(first, Game.Find<MGDinoSpawnManager>("Manager"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Game.Run("click Manager NextButtonClickFnc");
        Assert.True(MGDinoSpawnManager.NextButtonClick);
        Game.Run("wait 0.1");
        Assert.True(Host.Find("MainMenu/GunSelectionPanel/MGData").activeInHierarchy);
        Assert.False(Host.Find("MainMenu/GunSelectionPanel/MGData/MGRightButton").activeSelf);
        // A fresh level-4 start checks MainMenuFnc from scene 4.
        Begin(4, 1);
        Game.Run("wait 1", "click Manager MainMenuFnc", "wait 0.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
