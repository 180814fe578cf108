/*
 * Drives the splash scene and the ad SDK through typed commands and direct calls, then judges them
 * by the printed log and PlayerPrefs: ads initialise once, every ad call runs without an
 * exception, shows nothing and pays nothing, removed ads skip the interstitial, and each video
 * call answers its paid listener once.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void SplashInitialisesTheAdsOnceAndTheirShowsPayNothing()
    {
        Game.Start(0);
        Game.Run("wait 3");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Regex.Matches counts every occurrence, so a second initialise line fails Assert.Single.
        Assert.Single(Regex.Matches(Game.Log.ToString(), "Unity Ads: Initialize"));
        int cash = PlayerPrefs.GetInt("TotalCash");
        Game.Run("click AdsIds ShowUnityAd", "click AdsIds UnityRewardedvideo", "click AdsIds ShowRewardedVideoAdmob",
            "click AdsIds ShowHeyzapVideoAd", "click AdsIds PauseButtonAndExitNoButtonAd", "click AdsIds LevelCompleteAndFailedAds",
            "click AdsIds HideBanner", "click AdsIds ShowBanner");
        Assert.DoesNotContain("Exception", Game.Log.ToString());
        Assert.DoesNotContain("Unity Ads: Show", Game.Log.ToString());
        // Game.Start emptied the prefs, so AdsTime began at 0 and one LevelCompleteAndFailedAds
        // click leaves 1; the next test starts it at 1 and expects 0.
        Assert.Equal(1, PlayerPrefs.GetInt("AdsTime"));
        Assert.Equal(cash, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void AdsRemovedBeforeTheStartShowNothingAtEveryOtherLevelEnd()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetInt("AdsTime", 1);
        Game.Start(0, keepPrefs: true);
        Game.Run("wait 3", "click AdsIds LevelCompleteAndFailedAds");
        Assert.DoesNotContain("Exception", Game.Log.ToString());
        Assert.DoesNotContain("interstitial", Game.Log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("AdsTime"));
    }

    [Fact]
    public void OnlyTheVideoAdAnswersInTheEditorAndPaysEachCallsListenerOnce()
    {
        Game.Start(5);
        int paid = 0, unpaid = 0;
        foreach (ADType ad in Enum.GetValues(typeof(ADType))) SDK.ShowAD(ad);
        SDK.GetInstence().ShowADVideo(() => paid++, () => unpaid++);
        SDK.GetInstence().ShowADVideo(() => paid++, () => unpaid++);
        Assert.Equal(2, paid);
        Assert.Equal(0, unpaid);
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }
}
