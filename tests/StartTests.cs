/*
 * Drives the game through scripted steps and checks where it ends up: each scene from 0 to 5 must
 * play without a logged exception, and menu button paths must open the chosen level scenes and
 * save that level in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void EveryScenePlaysWithoutAnException()
    {
        for (int index = 0; index <= 5; index++)
        {
            // Prefs are wiped on each pass so values saved by one scene don't carry into the next.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("MGLevel", 4);
            Game.Start(index, keepPrefs: true);
            Game.Run("wait 3", "show");
            Assert.DoesNotContain("Exception", Game.Log.ToString());
            // Starting at index 0 must end in scene 1, while any other index stays where it began,
            // so 3 stays 3.
            Assert.Equal(index == 0 ? 1 : index, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void TheMenusOwnButtonsOpenTheChosenLevels()
    {
        Game.Start(0);
        Game.Run("wait 1", "click MainMenu/MainPnl/MGModeButton");
        Assert.False(Host.Find("MainMenu/GunSelectionPanel").activeSelf);
        Game.Run("click MainMenu/MainPnl/HuntButton", "click MainMenu/GunSelectionPanel/SniperData/BuyButton",
            "click MainMenu/GunSelectionPanel/SniperData/NextButton", "click MainMenu/SniperLevelPnl/Pager/Pages/Page1/Level1/Button",
            "click MainMenu/MissionObjectivePnl/PlayButton", "wait 0.1");
        Assert.Equal((2, 1), (SceneManager.GetActiveScene().buildIndex, PlayerPrefs.GetInt("Level")));
        PlayerPrefs.SetInt("LevelUnlock", 6);
        PlayerPrefs.SetInt("MGLevelUnlock", 4);
        foreach (int level in new[] { 1, 4 })
        {
            Game.Start(1, keepPrefs: true);
            Game.Run("wait 0.5", "click MainMenu/MainPnl/MGModeButton", "click MainMenu/GunSelectionPanel/MGData/MGNextButton",
                "click MainMenu/MGLevelPnl/Pager/Pages/Page1/Level" + level + "/Button", "wait 0.1");
            // Level 1 must load scene 3 and level 4 must load scene 4, with MGLevel holding the
            // clicked level.
            Assert.Equal((level == 4 ? 4 : 3, level), (SceneManager.GetActiveScene().buildIndex, PlayerPrefs.GetInt("MGLevel")));
        }
    }
}
