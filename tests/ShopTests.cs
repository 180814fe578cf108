/*
 * Checks the daily reward, the spin wheel, the ad-reward shop and the gun shop in the menu scene
 * through the PlayerPrefs they write and the panels they show. StartLongAfterTheFirstVisit starts
 * the menu once so it saves its first-visit state. It then overwrites chosen keys and sets Year to
 * 2000, so the next start, which keeps prefs, sees the last visit as long ago. Cash starts at 550
 * and gems at 2, so each expected total is those figures plus or minus what the test spends or
 * earns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Path prefixes with trailing slashes, for the reward panel's days and for the sniper data in
    /// the gun panel.
    /// </summary>
    const string Days = "DailyReward/DailyRewardPanel/", Sniper = "MainMenu/GunSelectionPanel/SniperData/";

    static bool Shown(string path) { return Host.Find(path) != null && Host.Find(path).activeInHierarchy; }

    /// <summary>Starts the menu once on empty prefs, then again with the last visit long ago.</summary>
    static void StartLongAfterTheFirstVisit(params (string key, int value)[] prefs)
    {
        Game.Start(1);
        Game.Run("wait 0.1");
        // Append puts Year last, so 2000 is written after the caller's pairs and wins even if a
        // caller passes Year.
        foreach (var p in prefs.Append(("Year", 2000))) PlayerPrefs.SetInt(p.Item1, p.Item2);
        // There is no wait here, so a test can change the time server's url before the first frame
        // runs.
        Game.Start(1, keepPrefs: true);
    }

    [Fact]
    public void DailyRewardOpensFirstPaysTheDayAndShutsUntilTheNextDay()
    {
        Game.Start(1);
        Game.Run("wait 0.1");
        // A first visit highlights day 1 of week 1.
        Assert.True(Shown(Days + "Day1/Highlight") && Shown(Days + "Day1/Week1"));
        Game.Run("click DailyReward ClaimRewardButtonFnc");
        // Claiming day 1 adds 50 to the starting 550 and advances WeekDay to 2; the panel then
        // closes by itself about a second later.
        Assert.Equal((600, 2), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("WeekDay")));
        Assert.True(Shown(Days + "Day1/Done"));
        Game.Run("wait 1.1");
        Assert.False(Shown(Days));
        // A restart on the same day, keeping prefs, does not reopen the panel.
        Game.Start(1, keepPrefs: true);
        Game.Run("wait 0.1");
        Assert.False(Shown(Days));
    }

    [Fact]
    public void AfterAWholeDayTheLastDayOfWeek4PaysGemsAndWrapsToWeek1()
    {
        StartLongAfterTheFirstVisit(("WeekDay", 7), ("Week", 4));
        Game.Run("wait 0.1");
        Assert.True(Shown(Days + "Day7/Highlight") && Shown(Days + "Day7/Week4") && Shown(Days + "Day6/Done") && !Shown(Days + "Day7/Done"));
        Game.Run("click DailyReward ClaimRewardButtonFnc");
        // Day 7 of week 4 pays 8 gems (2 to 10), and both WeekDay and Week wrap back to 1.
        Assert.Equal((10, 1, 1), (PlayerPrefs.GetInt("TotalGems"), PlayerPrefs.GetInt("WeekDay"), PlayerPrefs.GetInt("Week")));
    }

    [Fact]
    public void WithoutAServerAnswerTheRewardStaysShut()
    {
        StartLongAfterTheFirstVisit();
        // Loopback port 1 is set before the first frame, so the time request fails; the panel
        // stays closed and the failure is logged under "Server time: ".
        Game.Find<ServerTime.TimeManager>("DailyReward").url = "http://127.0.0.1:1/";
        Game.Run("wait 0.1");
        Assert.False(Shown(Days));
        Assert.Contains("Server time: ", Game.Log.ToString());
    }

    [Fact]
    public void WheelPaysTheSliceUnderThePointer()
    {
        Game.Start(1);
        Game.Run("wait 0.1", "click Wheel Spin", "wait 2", "click Wheel Stop", "wait 12");
        GameObject[] slices = Game.Find<WheelSpinScript>("Wheel").sliceArray;
        string won = new[] { "50 Coins", "2 Gems", "100 Coins", "3 Gems", "200 Coins", "1 Potion", "5 Gems", "300 Coins" }[
            Array.IndexOf(slices, slices.OrderByDescending(s => s.transform.up.y).First())];
        // Removing the space before a period lets both spacings of the claim text match.
        Assert.Contains("won " + won + ".", Game.Find<Text>("SpinWin/claimTxt").text.Replace(" .", "."));
        Game.Run("click Wheel ClaimButtonFnc");
        // Gems start at 2, so subtracting 2 leaves only the wheel's win; whichever total is
        // positive names the prize.
        int coins = PlayerPrefs.GetInt("TotalCoins"), gems = PlayerPrefs.GetInt("TotalGems") - 2;
        Assert.Equal(won, coins > 0 ? coins + " Coins" : gems > 0 ? gems + " Gems" : PlayerPrefs.GetInt("TotalPotions") + " Potion");
    }

    [Fact]
    public void VideoAdShopPaysEachRewardOnce()
    {
        Game.Start(1);
        // AddDiamonds 10 and AddCashs 500 on top of 2 and 550 give 12 and 1050; ClickSetting
        // requests the settings ad.
        Game.Run("wait 0.1", "click shopbuy AddDiamonds 10", "click shopbuy AddCashs 500", "click MainMenu ClickSetting", "wait 0.1");
        Assert.Equal((1050, 12), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("TotalGems")));
        Assert.Equal("1050", Game.Find<Text>("MainMenu/TotalCashText").text);
        Assert.Contains("AD_Screen_Setting", Game.Log.ToString());
    }

    [Fact]
    public void GunShopBrowsesBuysAndUpgradesWithCashAndGems()
    {
        Game.Start(1);
        // Three presses right and one left land on the third gun.
        Game.Run("wait 0.1", "click MainMenu/GunSelectionPanel SetActive true", "click MainMenu SniperPanelSetting",
            "click MainMenu GunSelectionRightBtn", "click MainMenu GunSelectionRightBtn", "click MainMenu GunSelectionRightBtn", "click MainMenu GunSelectionLeftBtn");
        Assert.Equal(("Barrett M10D26", 200, 10, 16), (Game.Find<Text>(Sniper + "GunNameText").text, PlayerPrefs.GetInt("Damage"), PlayerPrefs.GetInt("ZoomValue"), PlayerPrefs.GetInt("ZoomMax")));
        Game.Run("click MainMenu BuyBtnFnc");
        // Buying saves Gun3 and swaps the Buy button for Next.
        Assert.True(PlayerPrefs.GetInt("Gun3") == 1 && Shown(Sniper + "NextButton") && !Shown(Sniper + "BuyButton"));
        // Cash is raised after the purchase so that both cash upgrades succeed.
        PlayerPrefs.SetInt("TotalCash", 5000);
        // The gem upgrade fails first, since only 2 gems are held.
        Game.Run("click MainMenu UpgradeButtonFnc", "click MainMenu UpgradeButtonFnc", "click MainMenu UpgradeDimondButtonFnc");
        Assert.True(Shown("MainMenu/GunSelectionPanel/NotEnoughDimonds"));
        Game.Run("click shopbuy AddDiamonds 30", "click MainMenu UpgradeDimondButtonFnc");
        // After 30 more gems: level 3, cash 5000 minus 4200 for two upgrades is 800, gems 32 minus
        // 30 is 2, damage 500 and clip 12.
        Assert.Equal(new[] { 3, 800, 2, 500, 12 }, new[] { "Gun3Level", "TotalCash", "TotalGems", "Damage", "ClipSize" }.Select(PlayerPrefs.GetInt));
        Game.Run("click MainMenu MGPanelSetting", "click MainMenu MGCashUpgradeButtonFnc");
        // The first MG cash upgrade costs 400 (800 to 400) and sets MG damage to 30.
        Assert.Equal(("ZB 82", 1, 400, 30), (Game.Find<Text>("MainMenu/GunSelectionPanel/MGData/MGGunNameText").text, PlayerPrefs.GetInt("MG1Level"), PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("MGDamage")));
    }

    [Fact]
    public void UpgradesShortOfCashShowNotEnoughCashAndChargeNothing()
    {
        Game.Start(1);
        // Buying Gun1 spends 500 of 550, leaving 50 for the upgrade attempts.
        Game.Run("wait 0.1", "click MainMenu/GunSelectionPanel SetActive true", "click MainMenu SniperPanelSetting", "click MainMenu BuyBtnFnc",
            "click MainMenu UpgradeButtonFnc", "click MainMenu UpgradeButtonFnc");
        // Neither $900 upgrade is charged, and the gun's level stays at 1.
        Assert.Equal((50, 1, "$900"), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("Gun1Level"), Game.Find<Text>(Sniper + "PriceValueText").text));
        Assert.True(Shown("MainMenu/GunSelectionPanel/NotEnoughCash"));
        // The MG upgrade is refused as well, leaving 50 cash and MG level 0.
        Game.Run("click MainMenu/GunSelectionPanel/NotEnoughCash GameObjectFalseFnc", "click MainMenu MGPanelSetting", "click MainMenu MGCashUpgradeButtonFnc");
        Assert.Equal((50, 0), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("MG1Level")));
        Assert.True(Shown("MainMenu/GunSelectionPanel/NotEnoughCash"));
    }
}
