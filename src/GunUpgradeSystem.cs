/*
 * Drives a weapon upgrade screen with a sniper panel (four guns) and a machine-gun panel (two
 * guns), with ownership, levels and currency kept in PlayerPrefs. Arrow-button handlers move the
 * static GunNo or the MGGunNo field between guns, then call a refresh method. The refresh method
 * reads the gun's saved level, toggles the model, buy, upgrade and next buttons, and fills the
 * price texts. It then calls a slider method that draws the current, next and maximum stats and
 * writes the shown gun's stats back to shared PlayerPrefs keys. Buy and upgrade handlers change
 * the saved ownership, level or currency and then run the same refresh, so every path ends with
 * the panel redrawn from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy and upgrade handlers call gameObject.GetComponent&lt;MainMenu&gt;() for their sounds, so
/// a MainMenu component is expected on the same GameObject as this one.
/// </summary>
public class GunUpgradeSystem : MonoBehaviour
{
    /// <summary>
    /// Read by fixed index 0 to 3. Each entry supplies MyGunNum, three cash prices, a diamond price
    /// and a MyValues stat table. The slider code reads MyValues at indices 0 to 3, so each table
    /// needs at least four entries.
    /// </summary>
    public Guns[] SniperGuns;
    /// <summary>
    /// Read by fixed index 0 and 1 only, with the same per-gun data as SniperGuns but without any
    /// zoom use.
    /// </summary>
    public Guns[] MachineGuns;
    /// <summary>
    /// Static, so one value is shared by every instance of this component. It holds a MyGunNum from
    /// SniperGuns, expected as 1 to 4, because SliderSetting reads SniperGuns[GunNo - 1].
    /// </summary>
    public static int GunNo = 0;
    [Header("====================== Other Details =================================================================================")]
    public int MGGunNo;
    /// <summary>
    /// Only written when the shown sniper is at level 2, the one level where the diamond upgrade
    /// button is active.
    /// </summary>
    public Text DimondPriceValueText;
    public Text PriceValueText;
    public Text DamageValueText;
    public Text ClipSizeValueText;
    public Text AccuracyValueText;
    public Text ZoomSliderValueText;
    public Text GunNameText;
    public Text GunLevelText;
    public Text MGDamageValueText;
    public Text MGClipSizeValueText;
    public Text MGAccuracyValueText;
    public Text MGGunNameText;
    public Text MGGunLevelText;
    public Text MGDimondPriceValueText;
    public Text MGUpgradePriceValueText;
    /// <summary>
    /// Each stat has three sliders: Complete gets the value from the last MyValues entry,
    /// NextUpdate gets the next level's value, and CurrentValue or CurrentUpdate gets the current
    /// level's value.
    /// </summary>
    public Slider DamageSliderComplete;
    public Slider DamageSliderNextUpdate;
    public Slider DamageSliderCurrentValue;
    public Slider ClipsizeSliderComplete;
    public Slider ClipSizeSliderNextUpdate;
    public Slider ClipSizeSliderCurrentUpdate;
    public Slider AccuracySliderComplete;
    public Slider AccuracySliderNextUpdate;
    public Slider AccuracySliderCurrentUpdate;
    public Slider ZoomsliderComplete;
    public Slider ZoomSliderNextUpdate;
    public Slider ZoomSliderCurrentUpdate;
    /// <summary>
    /// Machine-gun versions of the damage, clip size and accuracy sliders. The machine-gun panel
    /// has no zoom sliders.
    /// </summary>
    public Slider MGDamageSliderComplete;
    public Slider MGDamageSliderNextUpdate;
    public Slider MGDamageSliderCurrentValue;
    public Slider MGClipsizeSliderComplete;
    public Slider MGClipSizeSliderNextUpdate;
    public Slider MGClipSizeSliderCurrentUpdate;
    public Slider MGAccuracySliderComplete;
    public Slider MGAccuracySliderNextUpdate;

    public Slider MGAccuracySliderCurrentUpdate;
    /// <summary>
    /// This class only ever activates these two popups, when a cash or gem check fails. Nothing
    /// here hides them again.
    /// </summary>
    public GameObject NotEnoughCash;
    public GameObject NotEnoughDimonds;
    /// <summary>
    /// Sniper arrow buttons. The selection handlers hide the left arrow on the first gun and the
    /// right arrow on the last.
    /// </summary>
    public GameObject RightClickButton;
    public GameObject LeftClickButton;
    /// <summary>
    /// Shown only for a sniper whose ownership key is not 1. It is hidden after a purchase
    /// refreshes the panel.
    /// </summary>
    public GameObject BuyButton;
    public GameObject NextButton;
    public GameObject UpgradeButton;
    public GameObject DimondUpgradeButton;

    /// <summary>
    /// Preview models. For GunNo 1 to 4, GunUpgradeSetting turns on exactly one of these four and
    /// turns off the other three.
    /// </summary>
    public GameObject Sniper1;
    public GameObject Sniper2;
    public GameObject Sniper3;
    public GameObject Sniper4;
    /// <summary>
    /// Hidden only at level 3, where no cash price remains to show.
    /// </summary>
    public GameObject PriceImage;

    /// <summary>
    /// Machine-gun counterparts of the arrow, model, next and upgrade objects. The machine-gun
    /// panel has no buy button or price image.
    /// </summary>
    public GameObject MGRightButton;
    public GameObject MGLeftButton;
    public GameObject MG1;
    public GameObject MG2;
    public GameObject MGNextButton;
    public GameObject MGUpgradeButton;
    public GameObject MGDimondUpgradeButton;

    /// <summary>
    /// Read only when a panel refreshes. When true, the next buttons stay hidden for owned snipers
    /// and for both machine guns. The two setter methods at the end do not refresh anything, so a
    /// change shows only at the next refresh.
    /// </summary>
    public bool WeaponMainClick=false;
    /// <summary>
    /// Both panels are set up at start, so the sniper and machine-gun PlayerPrefs keys are each
    /// written once here through the slider methods.
    /// </summary>
    void Start()
    {
        PanelStartSetting();
        MGPanelStartSetting();
    }
    /// <summary>
    /// Resets the sniper panel to the first gun. Because GunNo is static, this also overwrites
    /// whatever value another instance left in it.
    /// </summary>
    public void PanelStartSetting()
    {
        // Each of the selection switches that follow expects this value to be 1.
        GunNo = SniperGuns[0].MyGunNum;
        GunUpgradeSetting();
        // On the first gun only the right arrow makes sense, which matches the case 1 branch of
        // GunSelectionRightBtn.
        LeftClickButton.SetActive(false);
        RightClickButton.SetActive(true);
    }

    public void MGPanelStartSetting()
    {
        // The machine-gun handlers compare MGGunNo against 1 and 2, so MachineGuns[0].MyGunNum is
        // expected to be 1.
        MGGunNo = MachineGuns[0].MyGunNum;
        MGUpgradeSettingFnc();
      
        MGRightButton.SetActive(true);
        MGLeftButton.SetActive(false);
    }
    void Update()
    {
    }
    /// <summary>
    /// Steps forward one gun by reading the next entry's MyGunNum. At GunNo 4 no case matches, so
    /// GunNo stays the same and the panel only redraws.
    /// </summary>
    public void GunSelectionRightBtn()
    {
        switch (GunNo)
        {
            // Leaving gun 1 makes a backward step possible, so the left arrow is shown. The right
            // arrow is already visible.
            case 1:
                GunNo = SniperGuns[1].MyGunNum;
                LeftClickButton.SetActive(true);
                break;
            case 2:
                GunNo = SniperGuns[2].MyGunNum;
                break;
            // Moving onto SniperGuns[3], the last slot, removes the forward step.
            case 3:
                GunNo = SniperGuns[3].MyGunNum;
                RightClickButton.SetActive(false);
                break;
        }
        // Runs on every press, even when no case matched, so the panel always reflects the current
        // saved state.
        GunUpgradeSetting();
    }
    /// <summary>
    /// Mirror of the right handler. At GunNo 1 no case matches and the panel only redraws.
    /// </summary>
    public void GunSelectionLeftBtn()
    {
        switch (GunNo)
        {
            // Going back to the first gun hides the left arrow, restoring the layout that
            // PanelStartSetting creates.
            case 2:
                GunNo = SniperGuns[0].MyGunNum;
                LeftClickButton.SetActive(false);
                break;
            case 3:
                GunNo = SniperGuns[1].MyGunNum;
                break;
            // Leaving the last gun restores the forward step that case 3 of the right handler
            // removed.
            case 4:
                GunNo = SniperGuns[2].MyGunNum;
                RightClickButton.SetActive(true);
                break;
        }
        GunUpgradeSetting();
       
    }
    /// <summary>
    /// Redraws the whole sniper panel from PlayerPrefs for GunNo. The four cases are identical
    /// apart from their keys (GunNLevel), their SniperGuns index (GunNo - 1) and their display
    /// name. Each case checks ownership, then picks a branch on the saved level (0 to 3), sets
    /// price texts and buttons, and calls SliderSetting with that level.
    /// </summary>
    private void GunUpgradeSetting()
    {
        switch (GunNo)
        {
            case 1:
                // Only the selected gun's model stays active. Every later case repeats this same
                // on/off pattern.
                Sniper1.SetActive(true);
                Sniper2.SetActive(false);
                Sniper3.SetActive(false);
                Sniper4.SetActive(false);
                //for sniper 1
                if (PlayerPrefs.GetInt("Gun1") == 1)
                {
                    // Owned gun. PlayerPrefs.GetInt returns 0 for a missing key, so a gun that was
                    // never bought falls to the else branch below.
                    BuyButton.SetActive(false);
                    // The next button appears for an owned gun only when WeaponMainClick is false.
                    if (!WeaponMainClick)
                    {
                        NextButton.SetActive(true);

                    }
                    else
                    {
                        NextButton.SetActive(false);
                    }
                    UpgradeButton.SetActive(true);
                    // Levels 0 and 1 show the first and second cash prices with no diamond option.
                    // The price shown is the cost of reaching the next level.
                    if (PlayerPrefs.GetInt("Gun1Level") == 0)
                    {
                        PriceValueText.text = "$ " + SniperGuns[0].Upgrade1Amount.ToString();
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        SliderSetting(GunNo, 0, "Zil-1810");
                    }
                    else if (PlayerPrefs.GetInt("Gun1Level") == 1)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$" + SniperGuns[0].Upgrade2Amount.ToString();
                        SliderSetting(GunNo, 1, "Zil-1810");
                    }
                    else if (PlayerPrefs.GetInt("Gun1Level") == 2)
                    {
                        PriceImage.SetActive(true);
                        // Level 2 is the only level with two routes to level 3: cash
                        // (Upgrade3Amount) or diamonds (UpgradeDimondAmount). That is why both
                        // price texts are filled here.
                        DimondUpgradeButton.SetActive(true);
                        DimondPriceValueText.text = SniperGuns[0].UpgradeDimondAmount.ToString();
                        PriceValueText.text = "$ " + SniperGuns[0].Upgrade3Amount.ToString();
                        SliderSetting(GunNo, 2, "Zil-1810");
                    }
                    else if (PlayerPrefs.GetInt("Gun1Level") == 3)
                    {
                        // Level 3 is the cap: no price, no upgrade buttons, and SliderSetting
                        // shows equal current and next values. A stored level outside 0 to 3
                        // matches no branch, so only the model and the buttons set above it
                        // change.
                        PriceImage.SetActive(false);
                        UpgradeButton.SetActive(false);
                        DimondUpgradeButton.SetActive(false);
                        SliderSetting(GunNo, 3, "Zil-1810");
                    }
                }
                else
                {
                    // An unowned gun previews its level 0 stats. Because SliderSetting also writes
                    // the shared stat keys, those keys then hold this unowned gun's stats.
                    SliderSetting(GunNo, 0, "Zil-1810");
                    // A fixed label takes the place of a price, and the buy button is shown
                    // instead of the upgrade controls.
                    PriceValueText.text = "看广告免费";
                    PriceImage.SetActive(true);
                    BuyButton.SetActive(true);
                    NextButton.SetActive(false);
                    UpgradeButton.SetActive(false);
                    DimondUpgradeButton.SetActive(false);
                }
                break;
            // Same flow as case 1, but for SniperGuns[1] and the Gun2 and Gun2Level keys.
            case 2:
                Sniper1.SetActive(false);
                Sniper2.SetActive(true);
                Sniper3.SetActive(false);
                Sniper4.SetActive(false);
                #region Sniper2
                if (PlayerPrefs.GetInt("Gun2") == 1)
                {

                    BuyButton.SetActive(false);
                    if (!WeaponMainClick)
                    {
                        NextButton.SetActive(true);

                    }
                    else
                    {
                        NextButton.SetActive(false);
                    }
                    UpgradeButton.SetActive(true);
                    if (PlayerPrefs.GetInt("Gun2Level") == 0)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$ " + SniperGuns[1].Upgrade1Amount.ToString();
                        SliderSetting(GunNo, 0, "AM Rifle");
                    }
                    else if (PlayerPrefs.GetInt("Gun2Level") == 1)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$ " + SniperGuns[1].Upgrade2Amount.ToString();
                        SliderSetting(GunNo, 1, "AM Rifle");
                    }
                    else if (PlayerPrefs.GetInt("Gun2Level") == 2)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(true);
                        DimondPriceValueText.text = SniperGuns[1].UpgradeDimondAmount.ToString();
                        PriceValueText.text = "$ " + SniperGuns[1].Upgrade3Amount.ToString();
                        SliderSetting(GunNo, 2, "AM Rifle");
                    }
                    else if (PlayerPrefs.GetInt("Gun2Level") == 3)
                    {
                        SliderSetting(GunNo, 3, "AM Rifle");
                        PriceImage.SetActive(false);
                        DimondUpgradeButton.SetActive(false);
                        UpgradeButton.SetActive(false);
                    }
                }
                else
                {
                    PriceValueText.text = "看广告免费";
                    SliderSetting(GunNo, 0, "AM Rifle");
                    PriceImage.SetActive(true);
                    BuyButton.SetActive(true);
                    NextButton.SetActive(false);
                    UpgradeButton.SetActive(false);
                    DimondUpgradeButton.SetActive(false);
                }
                break;
            #endregion
            // Same flow for SniperGuns[2] and the Gun3 keys.
            case 3:
                Sniper1.SetActive(false);
                Sniper2.SetActive(false);
                Sniper3.SetActive(true);
                Sniper4.SetActive(false);
                #region Sniper3
                if (PlayerPrefs.GetInt("Gun3") == 1)
                {

                    BuyButton.SetActive(false);
                    if (!WeaponMainClick)
                    {
                        NextButton.SetActive(true);

                    }
                    else
                    {
                        NextButton.SetActive(false);
                    }
                    UpgradeButton.SetActive(true);
                    if (PlayerPrefs.GetInt("Gun3Level") == 0)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$ " + SniperGuns[2].Upgrade1Amount.ToString();
                        SliderSetting(GunNo, 0, "Barrett M10D26");
                    }
                    else if (PlayerPrefs.GetInt("Gun3Level") == 1)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$ " + SniperGuns[2].Upgrade2Amount.ToString();
                        SliderSetting(GunNo, 1, "Barrett M10D26");
                    }
                    else if (PlayerPrefs.GetInt("Gun3Level") == 2)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(true);
                        DimondPriceValueText.text = SniperGuns[2].UpgradeDimondAmount.ToString();
                        PriceValueText.text = "$ " + SniperGuns[2].Upgrade3Amount.ToString();
                        SliderSetting(GunNo, 2, "Barrett M10D26");
                    }
                    else if (PlayerPrefs.GetInt("Gun3Level") == 3)
                    {
                        SliderSetting(GunNo, 3, "Barrett M10D26");
                        PriceImage.SetActive(false);
                        DimondUpgradeButton.SetActive(false);
                        UpgradeButton.SetActive(false);
                    }
                }
                else
                {
                    PriceValueText.text = "看广告免费";
                    SliderSetting(GunNo, 0, "Barrett M10D26");
                    BuyButton.SetActive(true);
                    NextButton.SetActive(false);
                    UpgradeButton.SetActive(false);
                    DimondUpgradeButton.SetActive(false);
                    PriceImage.SetActive(true);
                }
                #endregion
                break;
            // Same flow for SniperGuns[3] and the Gun4 keys.
            case 4:
                Sniper1.SetActive(false);
                Sniper2.SetActive(false);
                Sniper3.SetActive(false);
                Sniper4.SetActive(true);
                #region Sniper4
                if (PlayerPrefs.GetInt("Gun4") == 1)
                {

                    BuyButton.SetActive(false);
                    if (!WeaponMainClick)
                    {
                        NextButton.SetActive(true);

                    }
                    else
                    {
                        NextButton.SetActive(false);
                    }
                    UpgradeButton.SetActive(true);
                    if (PlayerPrefs.GetInt("Gun4Level") == 0)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$ " + SniperGuns[3].Upgrade1Amount.ToString();
                        SliderSetting(GunNo, 0, "Stealth Scout");
                    }
                    else if (PlayerPrefs.GetInt("Gun4Level") == 1)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(false);
                        PriceValueText.text = "$ " + SniperGuns[3].Upgrade2Amount.ToString();
                        SliderSetting(GunNo, 1, "Stealth Scout");
                    }
                    else if (PlayerPrefs.GetInt("Gun4Level") == 2)
                    {
                        PriceImage.SetActive(true);
                        DimondUpgradeButton.SetActive(true);
                        DimondPriceValueText.text = SniperGuns[3].UpgradeDimondAmount.ToString();
                        PriceValueText.text = "$ " + SniperGuns[3].Upgrade3Amount.ToString();
                        SliderSetting(GunNo, 2, "Stealth Scout");
                    }
                    else if (PlayerPrefs.GetInt("Gun4Level") == 3)
                    {
                        SliderSetting(GunNo, 3, "Stealth Scout");
                        PriceImage.SetActive(false);
                        DimondUpgradeButton.SetActive(false);
                        UpgradeButton.SetActive(false);
                    }
                }
                else
                {
                    PriceValueText.text = "看广告免费";
                    SliderSetting(GunNo, 0, "Stealth Scout");

                    BuyButton.SetActive(true);
                    NextButton.SetActive(false);
                    UpgradeButton.SetActive(false);
                    PriceImage.SetActive(true);
                    DimondUpgradeButton.SetActive(false);
                    #endregion
                }
                break;
            // A GunNo outside 1 to 4 leaves the whole panel untouched.
            default:
                break;
        }
    }
    /// <summary>
    /// The GunNo parameter hides the static field of the same name, but callers pass that field
    /// anyway. GunLevel must be 0 to 3: level 3 reads MyValues[3] as both current and next, and
    /// lower levels read GunLevel + 1. For example, at level 1 the current slider gets MyValues[1],
    /// the next slider gets MyValues[2], and the complete slider gets the last entry.
    /// </summary>
    void SliderSetting(int GunNo,int GunLevel,string GunName)
    {
        // The maximum comes from the last entry of MyValues, not from index 3. If MyValues has
        // more than four entries, the complete bar goes beyond anything level 3 reaches.
        DamageSliderComplete.value = SniperGuns[GunNo - 1].MyValues[SniperGuns[GunNo - 1].MyValues.Length-1 ].DamageValue;
        // Without this guard, level 3 would read MyValues[4].
        if(GunLevel != 3)
        {
            DamageSliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel+1 ].DamageValue;
        }
        else
        {
            DamageSliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel ].DamageValue;
        }
        // The value is set after the complete and next sliders. A Slider clamps to its own min and
        // max, so the range each slider is configured with limits what is stored and then printed
        // below.
        DamageSliderCurrentValue.value = SniperGuns[GunNo - 1].MyValues[GunLevel ].DamageValue;

        ClipsizeSliderComplete.value = SniperGuns[GunNo - 1].MyValues[SniperGuns[GunNo - 1].MyValues.Length-1].ClipSizeValue;
        if (GunLevel != 3)
        {
            ClipSizeSliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel+1].ClipSizeValue;
        }
        else
        {
            ClipSizeSliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel].ClipSizeValue;
        }
         ClipSizeSliderCurrentUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel].ClipSizeValue;

        AccuracySliderComplete.value = SniperGuns[GunNo - 1].MyValues[SniperGuns[GunNo - 1].MyValues.Length-1].AccuracyValue;
        if (GunLevel != 3)
        {
            AccuracySliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel+1 ].AccuracyValue;
        }
        else
        {
            AccuracySliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel].AccuracyValue;
        }
        AccuracySliderCurrentUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel ].AccuracyValue;

        // Zoom sliders use ZoomFakeValue. The real ZoomValue is used only in the save call at the
        // end.
        ZoomsliderComplete.value = SniperGuns[GunNo - 1].MyValues[SniperGuns[GunNo - 1].MyValues.Length-1].ZoomFakeValue;
        if (GunLevel != 3)
        {
            ZoomSliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel + 1].ZoomFakeValue;
        }
        else
        {
            ZoomSliderNextUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel].ZoomFakeValue;
        }
        ZoomSliderCurrentUpdate.value = SniperGuns[GunNo - 1].MyValues[GunLevel ].ZoomFakeValue;

        // The texts are built from the slider values rather than from MyValues, so any clamping by
        // the slider shows up in the text.
        DamageValueText.text = DamageSliderCurrentValue.value + " / " + DamageSliderComplete.value;
        ClipSizeValueText.text = ClipSizeSliderCurrentUpdate.value + " / " + ClipsizeSliderComplete.value;
        AccuracyValueText.text = AccuracySliderCurrentUpdate.value + " / " + AccuracySliderComplete.value;
        // Zoom is labelled as a multiplier on both sides, for example "2x / 5x".
        ZoomSliderValueText.text = ZoomSliderCurrentUpdate.value + "x / " + ZoomsliderComplete.value + "x";
        GunNameText.text = GunName;
        // Levels are stored from 0 but shown from 1, so stored level 3 is shown as 4.
        GunLevelText.text = "等级 " + (GunLevel + 1);
        // Writes the displayed gun's current-level stats to the shared keys. ZoomMax is ZoomValue
        // plus ZoomFakeValue, so a ZoomValue of 4 and a ZoomFakeValue of 2 store 6.
        SaveGunPlayerPrefs(SniperGuns[GunNo - 1].MyValues[GunLevel].DamageValue, SniperGuns[GunNo - 1].MyValues[GunLevel].ClipSizeValue, SniperGuns[GunNo - 1].MyValues[GunLevel].ZoomValue, SniperGuns[GunNo - 1].MyValues[GunLevel].ZoomValue + SniperGuns[GunNo - 1].MyValues[GunLevel].ZoomFakeValue);

    }
    /// <summary>
    /// One set of keys serves all snipers, so every call overwrites the last one. The stored values
    /// are those of whichever sniper the panel drew last.
    /// </summary>
    void SaveGunPlayerPrefs(int Damage,int ClipSize, int ZoomValue, int ZoomMax)
    {
        PlayerPrefs.SetInt("Damage", Damage);
        PlayerPrefs.SetInt("ClipSize", ClipSize);
        PlayerPrefs.SetInt("ZoomValue", ZoomValue);
        PlayerPrefs.SetInt("ZoomMax",ZoomMax);
    }
    /// <summary>
    /// Unlocks the selected sniper at level 0. Gun 1 unlocks at once. Guns 2 to 4 pass their unlock
    /// into the first callback of SDK.GetInstence().ShowADVideo, with an empty second callback, so
    /// nothing is saved unless that first callback runs.
    /// </summary>
    public void BuyBtnFnc()
    {
        switch (GunNo)
        {
            case 1:
                // The level is set to 0 together with ownership, so a gun that is bought again
                // starts from level 0.
                PlayerPrefs.SetInt("Gun1", 1);
                PlayerPrefs.SetInt("Gun1Level", 0);
                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                GunUpgradeSetting();
                break;
            case 2:
                // The refresh sits inside the callback, so the panel keeps showing the buy state
                // until the callback runs.
                SDK.GetInstence().ShowADVideo(() => {
                    PlayerPrefs.SetInt("Gun2", 1);
                    PlayerPrefs.SetInt("Gun2Level", 0);
                    gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                    GunUpgradeSetting();
                }, () => {
                });
                // This log runs straight after the SDK call returns, without waiting for either
                // callback.
                Debug.Log("看视频");
                break;
            case 3:
                SDK.GetInstence().ShowADVideo(() => {
                    PlayerPrefs.SetInt("Gun3", 1);
                    PlayerPrefs.SetInt("Gun3Level", 0);
                    gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                    GunUpgradeSetting();
                }, () => {
                });
                Debug.Log("看视频");
                break;
            case 4:
                SDK.GetInstence().ShowADVideo(() => {
                    PlayerPrefs.SetInt("Gun4", 1);
                    PlayerPrefs.SetInt("Gun4Level", 0);
                    gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                    GunUpgradeSetting();
                }, () => {
                });
                Debug.Log("看视频");
                break;
        }
    }
    /// <summary>
    /// Cash upgrade for the selected sniper. It does nothing unless the gun's ownership key is 1,
    /// and it does nothing at level 3 or any level without a case. Levels 0, 1 and 2 charge
    /// Upgrade1Amount, Upgrade2Amount and Upgrade3Amount and advance the level by one.
    /// </summary>
    public void UpgradeButtonFnc()
    {
        switch (GunNo)
        {
            case 1:
                if (PlayerPrefs.GetInt("Gun1") == 1)
                {
                    switch (PlayerPrefs.GetInt("Gun1Level"))
                    {
                        case 0:
                            // An exact balance is enough, so the remaining cash can reach 0. For
                            // example, TotalCash 500 and a price of 300 leave 200 and move level 0
                            // to level 1.
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[0].Upgrade1Amount)
                            {
                                // Cash is read again and written before the level key, and the
                                // refresh comes last, so the redrawn panel shows the new level's
                                // price and stats.
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[0].Upgrade1Amount);
                                PlayerPrefs.SetInt("Gun1Level", 1);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                // On failure, nothing is written and the panel is not refreshed.
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 1:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[0].Upgrade2Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[0].Upgrade2Amount);
                                PlayerPrefs.SetInt("Gun1Level", 2);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 2:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[0].Upgrade3Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[0].Upgrade3Amount);
                                PlayerPrefs.SetInt("Gun1Level", 3);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;

                    }

                }
                break;
            // Cases 2 to 4 repeat case 1 with their own SniperGuns index and GunN keys.
            case 2:
                if (PlayerPrefs.GetInt("Gun2") == 1)
                {
                    switch (PlayerPrefs.GetInt("Gun2Level"))
                    {
                        case 0:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[1].Upgrade1Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[1].Upgrade1Amount);
                                PlayerPrefs.SetInt("Gun2Level", 1);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 1:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[1].Upgrade2Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[1].Upgrade2Amount);
                                PlayerPrefs.SetInt("Gun2Level", 2);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 2:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[1].Upgrade3Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[1].Upgrade3Amount);
                                PlayerPrefs.SetInt("Gun2Level", 3);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;

                    }

                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Gun3") == 1)
                {
                    switch (PlayerPrefs.GetInt("Gun3Level"))
                    {
                        case 0:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[2].Upgrade1Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[2].Upgrade1Amount);
                                PlayerPrefs.SetInt("Gun3Level", 1);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 1:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[2].Upgrade2Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[2].Upgrade2Amount);
                                PlayerPrefs.SetInt("Gun3Level", 2);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 2:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[2].Upgrade3Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[2].Upgrade3Amount);
                                PlayerPrefs.SetInt("Gun3Level", 3);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;

                    }

                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Gun4") == 1)
                {
                    switch (PlayerPrefs.GetInt("Gun4Level"))
                    {
                        case 0:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[3].Upgrade1Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[3].Upgrade1Amount);
                                PlayerPrefs.SetInt("Gun4Level", 1);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 1:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[3].Upgrade2Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[3].Upgrade2Amount);
                                PlayerPrefs.SetInt("Gun4Level", 2);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;
                        case 2:
                            if (PlayerPrefs.GetInt("TotalCash") >= SniperGuns[3].Upgrade3Amount)
                            {
                                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - SniperGuns[3].Upgrade3Amount);
                                PlayerPrefs.SetInt("Gun4Level", 3);
                                gameObject.GetComponent<MainMenu>().PlayBuyAudioClip();
                                GunUpgradeSetting();
                            }
                            else
                            {
                                NotEnoughCash.SetActive(true);
                            }
                            break;

                    }

                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Diamond route from level 2 straight to level 3. It runs only when the gun is owned and at
    /// exactly level 2, which is also the only state where GunUpgradeSetting shows this button.
    /// </summary>
    public void UpgradeDimondButtonFnc()
    {
        switch (GunNo)
        {
            case 1:
                if (PlayerPrefs.GetInt("Gun1") == 1)
                {
                    if (PlayerPrefs.GetInt("Gun1Level") == 2)
                    {
                        // Checks against TotalGems, not TotalCash. The gem sound is played instead
                        // of the cash purchase sound.
                        if (PlayerPrefs.GetInt("TotalGems") >= SniperGuns[0].UpgradeDimondAmount)
                        {
                            PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") - SniperGuns[0].UpgradeDimondAmount);
                            PlayerPrefs.SetInt("Gun1Level", 3);
                            gameObject.GetComponent<MainMenu>().PlayBuyGemSound();
                            GunUpgradeSetting();
                        }
                        else
                        {
                            NotEnoughDimonds.SetActive(true);
                        }
                    }

                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Gun2") == 1)
                {
                    if (PlayerPrefs.GetInt("Gun2Level") == 2)
                    {
                        if (PlayerPrefs.GetInt("TotalGems") >= SniperGuns[1].UpgradeDimondAmount)
                        {
                            // Logs the gem balance before the deduction, in cases 2 to 4 only.
                            print(PlayerPrefs.GetInt("TotalGems"));
                            PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") - SniperGuns[1].UpgradeDimondAmount);
                            PlayerPrefs.SetInt("Gun2Level", 3);
                            gameObject.GetComponent<MainMenu>().PlayBuyGemSound();
                            GunUpgradeSetting();
                        }
                        else
                        {
                            NotEnoughDimonds.SetActive(true);
                        }
                    }

                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Gun3") == 1)
                {
                    if (PlayerPrefs.GetInt("Gun3Level") == 2)
                    {
                        if (PlayerPrefs.GetInt("TotalGems") >= SniperGuns[2].UpgradeDimondAmount)
                        {
                            print(PlayerPrefs.GetInt("TotalGems"));
                            PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") - SniperGuns[2].UpgradeDimondAmount);
                            PlayerPrefs.SetInt("Gun3Level", 3);
                            gameObject.GetComponent<MainMenu>().PlayBuyGemSound();
                            GunUpgradeSetting();
                        }
                        else
                        {
                            NotEnoughDimonds.SetActive(true);
                        }
                    }

                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Gun4") == 1)
                {
                    if (PlayerPrefs.GetInt("Gun4Level") == 2)
                    {
                        if (PlayerPrefs.GetInt("TotalGems") >= SniperGuns[3].UpgradeDimondAmount)
                        {
                            print(PlayerPrefs.GetInt("TotalGems"));
                            PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") - SniperGuns[3].UpgradeDimondAmount);
                            PlayerPrefs.SetInt("Gun4Level", 3);
                            gameObject.GetComponent<MainMenu>().PlayBuyGemSound();
                            GunUpgradeSetting();
                        }
                        else
                        {
                            NotEnoughDimonds.SetActive(true);
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// The machine-gun panel has only two guns, so each arrow has a single move and hides itself
    /// after use. A press in any other state only redraws the panel.
    /// </summary>
    public void MGRightButtonFnc()
    {
        if (MGGunNo == 1)
        {
            MGGunNo = MachineGuns[1].MyGunNum;
            MGLeftButton.SetActive(true);
            MGRightButton.SetActive(false);
        }
        MGUpgradeSettingFnc();
    }
    /// <summary>
    /// Returns from the second machine gun to the first and restores the right arrow.
    /// </summary>
    public void MGLeftButtonFnc()
    {
        if (MGGunNo == 2)
        {
            MGGunNo = MachineGuns[0].MyGunNum;
            MGRightButton.SetActive(true);
            MGLeftButton.SetActive(false);
        }
        MGUpgradeSettingFnc();
    }
    /// <summary>
    /// Redraws the machine-gun panel for MGGunNo. There is no ownership check, so both machine guns
    /// always show upgrade controls. A missing MG1Level or MG2Level key reads as 0 and draws level
    /// 0.
    /// </summary>
    public void MGUpgradeSettingFnc()
    {
        switch (MGGunNo)
        {
            case 1:
                MG1.SetActive(true);
                MG2.SetActive(false);
               
                // The same WeaponMainClick rule used in the sniper panel. This also means the next
                // button that MGGunShowImageFnc turns on is hidden again when the flag is true.
                if (!WeaponMainClick)
                {
                    MGNextButton.SetActive(true);

                }
                else
                {
                    MGNextButton.SetActive(false);
                }

                // The price text always shows the cost of the next cash step. Levels 0 and 1 keep
                // the diamond button hidden.
                if (PlayerPrefs.GetInt("MG1Level") == 0)
                {
                    MGUpgradePriceValueText.text = "$ " + MachineGuns[0].Upgrade1Amount.ToString();
                    MGDimondUpgradeButton.SetActive(false);
                    MGUpgradeButton.SetActive(true);
                    MGSliderSetting(MGGunNo, 0, "ZB 82");
                }
                else if (PlayerPrefs.GetInt("MG1Level") == 1)
                {
                    MGUpgradePriceValueText.text = "$ " + MachineGuns[0].Upgrade2Amount.ToString();
                    MGDimondUpgradeButton.SetActive(false);
                    MGUpgradeButton.SetActive(true);
                    MGSliderSetting(MGGunNo, 1, "ZB 82");
                }
                else if (PlayerPrefs.GetInt("MG1Level") == 2)
                {
                    // Level 2 offers both the cash price (Upgrade3Amount) and the diamond price.
                    MGUpgradePriceValueText.text = "$ " + MachineGuns[0].Upgrade3Amount.ToString();
                    MGDimondPriceValueText.text = MachineGuns[0].UpgradeDimondAmount.ToString();
                    MGDimondUpgradeButton.SetActive(true);
                    MGUpgradeButton.SetActive(true);
                    MGSliderSetting(MGGunNo, 2, "ZB 82");
                }
                else if (PlayerPrefs.GetInt("MG1Level") == 3)
                {
                    // At the cap both upgrade buttons are hidden. The price text keeps whatever it
                    // last showed.
                    MGSliderSetting(MGGunNo, 3, "ZB 82");
                    MGDimondUpgradeButton.SetActive(false);
                    MGUpgradeButton.SetActive(false);
                }
                break;
            // Same level branches for MachineGuns[1] with the MG2Level key.
            case 2:
                MG1.SetActive(false);
                MG2.SetActive(true);

                if (!WeaponMainClick)
                {
                    MGNextButton.SetActive(true);

                }
                else
                {
                    MGNextButton.SetActive(false);
                }
                if (PlayerPrefs.GetInt("MG2Level") == 0)
                {
                    MGUpgradePriceValueText.text = "$ " + MachineGuns[1].Upgrade1Amount.ToString();
                    MGDimondUpgradeButton.SetActive(false);
                    MGUpgradeButton.SetActive(true);
                    MGSliderSetting(MGGunNo, 0, "ZK 1928");
                }
                else if (PlayerPrefs.GetInt("MG2Level") == 1)
                {
                    MGUpgradePriceValueText.text = "$ " + MachineGuns[1].Upgrade2Amount.ToString();
                    MGDimondUpgradeButton.SetActive(false);
                    MGUpgradeButton.SetActive(true);
                    MGSliderSetting(MGGunNo, 1, "ZK 1928");
                }
                else if (PlayerPrefs.GetInt("MG2Level") == 2)
                {
                    MGUpgradePriceValueText.text = "$ " + MachineGuns[1].Upgrade3Amount.ToString();
                    MGDimondPriceValueText.text = MachineGuns[1].UpgradeDimondAmount.ToString();
                    MGDimondUpgradeButton.SetActive(true);
                    MGUpgradeButton.SetActive(true);
                    MGSliderSetting(MGGunNo, 2, "ZK 1928");
                }
                else if (PlayerPrefs.GetInt("MG2Level") == 3)
                {
                    MGSliderSetting(MGGunNo, 3, "ZK 1928");
                    MGDimondUpgradeButton.SetActive(false);
                    MGUpgradeButton.SetActive(false);
                }
                break;

        }
    }

    /// <summary>
    /// Same scheme as SliderSetting without zoom: complete uses the last MyValues entry, next uses
    /// GunLevel + 1 below level 3, and current uses GunLevel.
    /// </summary>
    public void MGSliderSetting(int GunNo, int GunLevel, string GunName)
    {
        // The MyValues length rule from the sniper side applies here too: at least four entries,
        // with the last one used as the maximum.
        MGDamageSliderComplete.value = MachineGuns[GunNo - 1].MyValues[MachineGuns[GunNo - 1].MyValues.Length - 1].DamageValue;
        if (GunLevel != 3)
        {
            MGDamageSliderNextUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel + 1].DamageValue;
        }
        else
        {
            MGDamageSliderNextUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel].DamageValue;
        }
        MGDamageSliderCurrentValue.value = MachineGuns[GunNo - 1].MyValues[GunLevel].DamageValue;

        MGClipsizeSliderComplete.value = MachineGuns[GunNo - 1].MyValues[MachineGuns[GunNo - 1].MyValues.Length - 1].ClipSizeValue;
        if (GunLevel != 3)
        {
            MGClipSizeSliderNextUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel + 1].ClipSizeValue;
        }
        else
        {
            MGClipSizeSliderNextUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel].ClipSizeValue;
        }
        MGClipSizeSliderCurrentUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel].ClipSizeValue;

        MGAccuracySliderComplete.value = MachineGuns[GunNo - 1].MyValues[MachineGuns[GunNo - 1].MyValues.Length - 1].AccuracyValue;
        if (GunLevel != 3)
        {
            MGAccuracySliderNextUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel + 1].AccuracyValue;
        }
        else
        {
            MGAccuracySliderNextUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel].AccuracyValue;
        }
        MGAccuracySliderCurrentUpdate.value = MachineGuns[GunNo - 1].MyValues[GunLevel].AccuracyValue;
      
        MGDamageValueText.text = MGDamageSliderCurrentValue.value + " / " + MGDamageSliderComplete.value;
        MGClipSizeValueText.text = MGClipSizeSliderCurrentUpdate.value + " / " + MGClipsizeSliderComplete.value;
        MGAccuracyValueText.text = MGAccuracySliderCurrentUpdate.value + " / " + MGAccuracySliderComplete.value;
        MGGunNameText.text = GunName;
        // Displayed from 1, so stored level 2 reads as level 3 on screen.
        MGGunLevelText.text = "等级 " + (GunLevel + 1);
        // Only damage and clip size are saved for machine guns, to their own keys, separate from
        // the sniper keys.
        SaveMGPlayerPrefs(MachineGuns[GunNo - 1].MyValues[GunLevel].DamageValue, MachineGuns[GunNo - 1].MyValues[GunLevel].ClipSizeValue);

    }

    /// <summary>
    /// Public, and overwritten on every MGSliderSetting call, so the keys follow the last machine
    /// gun drawn.
    /// </summary>
    public void SaveMGPlayerPrefs(int damage, int clipSize)
    {
        PlayerPrefs.SetInt("MGDamage", damage);
        PlayerPrefs.SetInt("MGClipSize", clipSize);
    }
        
    /// <summary>
    /// Diamond upgrade for machine guns. It acts only at level 2 and sets level 3. No sound method
    /// is called here.
    /// </summary>
    public void MGDimondUpgradeFnc()
    {
        switch (MGGunNo)
        {
            case 1:
                // Any other level, including 3, falls through without a popup.
                if (PlayerPrefs.GetInt("MG1Level") == 2)
                {
                    if (PlayerPrefs.GetInt("TotalGems") >= MachineGuns[0].UpgradeDimondAmount)
                    {
                        PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") - MachineGuns[0].UpgradeDimondAmount);
                        PlayerPrefs.SetInt("MG1Level", 3);
                        MGUpgradeSettingFnc();
                    }
                    else
                    {
                        NotEnoughDimonds.SetActive(true);
                    }
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("MG2Level") == 2)
                {
                    if (PlayerPrefs.GetInt("TotalGems") >= MachineGuns[1].UpgradeDimondAmount)
                    {
                        PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") - MachineGuns[1].UpgradeDimondAmount);
                        PlayerPrefs.SetInt("MG2Level", 3);
                        MGUpgradeSettingFnc();
                    }
                    else
                    {
                        NotEnoughDimonds.SetActive(true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Cash upgrade for machine guns, with no ownership check. For example, MG1Level 1 with
    /// TotalCash 800 and an Upgrade2Amount of 800 leaves 0 cash and sets the level to 2.
    /// </summary>
    public void MGCashUpgradeButtonFnc()
    {
        switch (MGGunNo)
        {
            case 1:
                // A level of 3 or higher matches no case, so a press at the cap does nothing.
                switch (PlayerPrefs.GetInt("MG1Level"))
                {
                    case 0:
                        if (PlayerPrefs.GetInt("TotalCash") >= MachineGuns[0].Upgrade1Amount)
                        {
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - MachineGuns[0].Upgrade1Amount);
                            PlayerPrefs.SetInt("MG1Level", 1);
                            MGUpgradeSettingFnc();
                        }
                        else
                        {
                            NotEnoughCash.SetActive(true);
                        }
                        break;
                    case 1:
                        if (PlayerPrefs.GetInt("TotalCash") >= MachineGuns[0].Upgrade2Amount)
                        {
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - MachineGuns[0].Upgrade2Amount);
                            PlayerPrefs.SetInt("MG1Level", 2);
                            MGUpgradeSettingFnc();
                        }
                        else
                        {
                            NotEnoughCash.SetActive(true);
                        }
                        break;
                    case 2:
                        if (PlayerPrefs.GetInt("TotalCash") >= MachineGuns[0].Upgrade3Amount)
                        {
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - MachineGuns[0].Upgrade3Amount);
                            PlayerPrefs.SetInt("MG1Level", 3);
                            MGUpgradeSettingFnc();
                        }
                        else
                        {
                            NotEnoughCash.SetActive(true);
                        }
                        break;

                }
                break;
            case 2:
                switch (PlayerPrefs.GetInt("MG2Level"))
                {
                    case 0:
                        if (PlayerPrefs.GetInt("TotalCash") >= MachineGuns[1].Upgrade1Amount)
                        {
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - MachineGuns[1].Upgrade1Amount);
                            PlayerPrefs.SetInt("MG2Level", 1);
                            MGUpgradeSettingFnc();
                        }
                        else
                        {
                            NotEnoughCash.SetActive(true);
                        }
                        break;
                    case 1:
                        if (PlayerPrefs.GetInt("TotalCash") >= MachineGuns[1].Upgrade2Amount)
                        {
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - MachineGuns[1].Upgrade2Amount);
                            PlayerPrefs.SetInt("MG2Level", 2);
                            MGUpgradeSettingFnc();
                        }
                        else
                        {
                            NotEnoughCash.SetActive(true);
                        }
                        break;
                    case 2:
                        if (PlayerPrefs.GetInt("TotalCash") >= MachineGuns[1].Upgrade3Amount)
                        {
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - MachineGuns[1].Upgrade3Amount);
                            PlayerPrefs.SetInt("MG2Level", 3);
                            MGUpgradeSettingFnc();
                        }
                        else
                        {
                            NotEnoughCash.SetActive(true);
                        }
                        break;

                }
                break;
        }
    }
    /// <summary>
    /// Chooses the machine gun from the MGLevelUnlock key, hides both arrows so the choice cannot
    /// be changed, and then refreshes.
    /// </summary>
    public void MGGunShowImageFnc()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, and 0 % 4 is 0, so an unset key selects
        // the second machine gun. Values such as 4 or 8 also select it, while 1, 2, 3 or 5 select
        // the first.
        if ((PlayerPrefs.GetInt("MGLevelUnlock") % 4 == 0))
        {
            MG2.SetActive(true);
            MG1.SetActive(false);

            MGGunNo = MachineGuns[1].MyGunNum;
            MGRightButton.SetActive(false);
            MGLeftButton.SetActive(false);
            // MGUpgradeSettingFnc, called next, sets the next button again from WeaponMainClick,
            // so this line only holds while the flag is false.
            MGNextButton.SetActive(true);
            MGUpgradeSettingFnc();
        }
        else
        {
            MG2.SetActive(false);
            MG1.SetActive(true);
            MGGunNo = MachineGuns[0].MyGunNum;
            MGRightButton.SetActive(false);
            MGLeftButton.SetActive(false);
            MGNextButton.SetActive(true);
            MGUpgradeSettingFnc();
        }


    }

    /// <summary>
    /// This only sets the flag. Either panel must refresh before the next buttons follow it.
    /// </summary>
    public void WeaponMainButtonFnc()
    {
        WeaponMainClick = true;
    }
    /// <summary>
    /// Clears the flag, again without redrawing either panel.
    /// </summary>
    public void WeaponNotMainButtonFnc()
    {
        WeaponMainClick = false;
    }
}
