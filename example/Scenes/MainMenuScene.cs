// Build index 1: the main menu: MainMenu and the gun shop on one object with its panels, the level
// pagers with 25 sniper and 20 MG level buttons, the daily reward on the time server, the spin wheel,
// the video-ad shop and the player level. What is left out here Lay.FillAll gives as blanks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainMenuScene()
    {
        // The menu's panels hang under this root UI object. The daily reward, wheel, pointer,
        // SpinWin and shopbuy are separate roots.
        Transform root = Lay.Ui("MainMenu").transform;
        // The shop's Start (the first guns) before the menu's, which may reopen a gun panel on the way back.
        GunUpgradeSystem shop = root.gameObject.AddComponent<GunUpgradeSystem>();
        MainMenu mm = root.gameObject.AddComponent<MainMenu>();
        // Each panel is assigned and used in the same expression, and only MainPnl starts active.
        Transform main = (mm.MainPnl = Lay.Ui("MainPnl", root)).transform;
        Transform guns = (mm.GunSelectionPanel = Lay.Ui("GunSelectionPanel", root, false)).transform;
        Transform sniperLevels = (mm.SniperLevelPnl = Lay.Ui("SniperLevelPnl", root, false)).transform;
        Transform mgLevels = (mm.MGLevelPnl = Lay.Ui("MGLevelPnl", root, false)).transform;
        Transform mission = (mm.MissionObjectivePnl = Lay.Ui("MissionObjectivePnl", root, false)).transform;
        Transform settings = (mm.SettingPnl = Lay.Ui("SettingPnl", root, false)).transform;

        // Main panel: the menu bars, the player level, a dinosaur fact and the story line.
        root.gameObject.AddComponent<MainMenuAnimationController>().Menu_panels = new[] { Lay.Add<GUIAnimFREE>("LeftBar", main), Lay.Add<GUIAnimFREE>("RightBar", main) };
        PlayerLevelCount level = Lay.Ui("PlayerLevel", main).AddComponent<PlayerLevelCount>();
        // Ten kill thresholds, from 5 to 300, each above the last.
        level.DinoKillCount = new List<int> { 5, 10, 20, 35, 50, 75, 100, 150, 200, 300 };
        level.PlayerLevelSlider = Lay.Slider("PlayerLevelSlider", level.transform);
        Lay.Ui("DinoFact", main).AddComponent<DinoQuations>();
        // The story line starts with its text already set, and typewriter sits on the same object.
        Lay.Text("StoryText", main, "Hunt them down.").gameObject.AddComponent<typewriter>();

        // Gun panel: the sniper and MG images and buttons, and the shop's data (4 snipers, 2 MGs).
        mm.SniperButton = Lay.Button("SniperButton", guns).gameObject;
        mm.MGButton = Lay.Button("MGButton", guns).gameObject;
        Transform images = Lay.Ui("GunImages", guns).transform;
        mm.MGImage = Lay.Ui("MGImage", images);
        mm.SniperImage = Lay.Ui("SniperImage", images);
        Transform sniperData = (mm.SniperData = Lay.Ui("SniperData", guns)).transform;
        Transform mgData = (mm.MGData = Lay.Ui("MGData", guns)).transform;
        // Each NotEnough panel starts inactive, and its GameObjectFalse points back at the panel
        // itself.
        shop.NotEnoughCash = Lay.Ui("NotEnoughCash", guns, false);
        shop.NotEnoughDimonds = Lay.Ui("NotEnoughDimonds", guns, false);
        shop.NotEnoughCash.AddComponent<GameObjectFalse>().FalsePanl = shop.NotEnoughCash;
        shop.NotEnoughDimonds.AddComponent<GameObjectFalse>().FalsePanl = shop.NotEnoughDimonds;
        // Snipers 1 to 4 cost 500 times their number and double in damage each step. k = 1 gives
        // Gun(1, 500, 50, 5, 40, 2) and k = 4 gives Gun(4, 2000, 400, 8, 70, 8).
        shop.SniperGuns = Enumerable.Range(1, 4).Select(k => Gun(k, 500 * k, 50 << (k - 1), 4 + k, 30 + 10 * k, 2 * k)).ToArray();
        shop.MachineGuns = new[] { Gun(1, 400, 20, 30, 50, 0), Gun(2, 800, 40, 50, 60, 0) };
        // Every public shop field that is still null gets a new object if it is a Slider, Text or
        // GameObject. It goes under MGData when its name starts with MG and under SniperData
        // otherwise; fields of other types are left for FillAll. The shop buttons used below are
        // made here.
        foreach (FieldInfo f in typeof(GunUpgradeSystem).GetFields().Where(f => f.GetValue(shop) == null))
        {
            Transform data = f.Name.StartsWith("MG") ? mgData : sniperData;
            // Sliders whose names contain Damage run to 1000, and all others to 100.
            if (f.FieldType == typeof(Slider)) f.SetValue(shop, Lay.Slider(f.Name, data, 0, f.Name.Contains("Damage") ? 1000 : 100));
            else if (f.FieldType == typeof(Text)) f.SetValue(shop, Lay.Text(f.Name, data));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(shop, Lay.Ui(f.Name, data));
        }
        // These lines must follow the loop, because the loop is what sets the shop's buttons.
        mm.BuyButton = shop.BuyButton;
        mm.NextButton = shop.NextButton;
        mm.MGNextButton = shop.MGNextButton;

        // Level panels: pagers of 10 levels a page; each button picks its level and scene.
        sniperLevels.gameObject.AddComponent<LevelSelectionAnimation>();
        SliderController pager = Lay.Ui("Pager", sniperLevels).AddComponent<SliderController>();
        // Three pages hold the 25 sniper levels at ten a page, so page 3 has levels 21 to 25.
        pager.Images = Pages(pager, 3, out pager.MainPanel, out pager.Center);
        pager.ScrollSpeed = 10;
        // A sniper level button records its number, loads build index 2 and opens the mission
        // objective.
        mm.Levels = LevelButtons(pager.Images, 25, n => { mm.LevelNumFnc(n); mm.LoadScene(2); mm.MissionObjectivePnl.SetActive(true); });
        MGSliderController mgPager = Lay.Ui("Pager", mgLevels).AddComponent<MGSliderController>();
        // Two pages hold the 20 MG levels.
        mgPager.Images = Pages(mgPager, 2, out mgPager.MainPanel, out mgPager.Center);
        mgPager.ScrollSpeed = 10;
        // Every fourth MG level loads build index 4 and the rest load build index 3. So levels 4
        // and 20 go to index 4, while level 5 goes to index 3.
        mm.MGLevels = LevelButtons(mgPager.Images, 20, n => { mm.MGLevelNumFnc(n); mm.LoadScene(n % 4 == 0 ? 4 : 3); mm.PlayButtonFnc(); });

        // Mission objective, settings and profile pictures.
        mm.DinoObjText = Lay.Text("DinoObjText", mission);
        Lay.Button("PlayButton", mission, mm.PlayButtonFnc);
        mm.WarrningText = Lay.Text("WarrningText", mission);
        // The warning text starts hidden.
        mm.WarrningText.gameObject.SetActive(false);
        mm.WarningButton = Lay.Ui("WarningButton", mission);
        mm.WarningButton.AddComponent<Animator>();
        Lay.Add<Image>("Icon", mm.WarningButton.transform);
        mm.MusicSlider = Lay.Slider("MusicSlider", settings);
        mm.SoundSlider = Lay.Slider("SoundSlider", settings);
        mm.SensitivitySlider = Lay.Slider("SensitivitySlider", settings);
        Transform pics = (mm.ProfileImageChangePnl = Lay.Ui("ProfileImageChangePnl", root, false)).transform;
        // Seven inactive highlights, one for each of the seven profile sprites.
        mm.ProfilePicHighlightedImage = Enumerable.Range(1, 7).Select(i => Lay.Ui("Highlight" + i, pics, false)).ToArray();
        mm.ProfilePics = Enumerable.Range(1, 7).Select(i => Lay.Sprite("Pic" + i)).ToArray();
        InputField nameInput = Lay.Add<InputField>("NameInput", pics);
        // The handler gets the input field, not the typed text. Host.Type sets the text before
        // invoking onEndEdit, so the field already holds it.
        nameInput.onEndEdit.AddListener(text => mm.OnNameEditEnd(nameInput));

        // Daily reward on the time server: 7 days, each with its highlight, one item per week and the done marker.
        GameObject daily = Lay.Obj("DailyReward");
        DailyReward reward = daily.AddComponent<DailyReward>();
        // The TimeManager's url is whatever TimeServerHost.Start returns; Program.Main stops that
        // host on exit.
        daily.AddComponent<ServerTime.TimeManager>().url = TimeServer.TimeServerHost.Start();
        // One panel object serves both DailyReward and MainMenu, and it starts inactive under
        // DailyReward.
        reward.DailyRewardPnl = mm.DailyRewardPanel = Lay.Ui("DailyRewardPanel", daily.transform, false);
        reward.WeekDayButtons = new GameObject[7];
        for (int d = 1; d <= 7; d++)
        {
            // Each day is stored at index d - 1. It has an inactive Highlight, four inactive week
            // items and an inactive Done marker.
            Transform day = (reward.WeekDayButtons[d - 1] = Lay.Ui("Day" + d, reward.DailyRewardPnl.transform)).transform;
            Lay.Ui("Highlight", day, false);
            for (int w = 1; w <= 4; w++)
            {
                ItemType item = Lay.Ui("Week" + w, day, false).AddComponent<ItemType>();
                item.RewardType = d == 7 ? ItemType.MyType.Gems : ItemType.MyType.Cash;
                // Days 1 to 6 give 50 * d * w cash, so day 3 in week 2 gives 300. Day 7 gives 2 *
                // w gems, so week 4 gives 8.
                item.GiveThisCount = d == 7 ? 2 * w : 50 * d * w;
            }
            GameObject done = Lay.Ui("Done", day, false);
            done.AddComponent<Animator>();
            Lay.Add<AudioSource>("Sound", done.transform);
        }

        // Spin wheel: 8 slices of 45 degrees numbered clockwise from the pointer at the top.
        GameObject wheel = Lay.Obj("Wheel");
        wheel.AddComponent<Rigidbody2D>();
        WheelSpinScript spin = wheel.AddComponent<WheelSpinScript>();
        // Slices are created in order under the wheel, so each one's sibling index, used below, is
        // its number minus one.
        spin.sliceArray = Enumerable.Range(1, 8).Select(i => Lay.Obj("Slice" + i, wheel.transform)).ToArray();
        foreach (GameObject slice in spin.sliceArray)
        {
            slice.AddComponent<SpriteRenderer>();
            // Slice1 is at 0 degrees, Slice2 at -45 and Slice8 at -315 around z.
            slice.transform.localEulerAngles = new Vector3(0, 0, -45 * slice.transform.GetSiblingIndex());
        }
        // The pointer is a separate root object with its own Rigidbody2D, not a child of the
        // wheel.
        Lay.Obj("Pointer").AddComponent<Rigidbody2D>();
        // SpinWin is an inactive root UI object, and its claim text is a child of it.
        spin.SpinWin = Lay.Ui("SpinWin", null, false);
        spin.claimTxt = Lay.Text("claimTxt", spin.SpinWin.transform);

        shopbuy ads = Lay.Obj("shopbuy").AddComponent<shopbuy>();

        // The other buttons, each calling what its OnClick calls.
        Tap(Lay.Ui("HuntButton", main), () => { mm.MainPnl.SetActive(false); mm.GunSelectionPanel.SetActive(true); mm.SniperPanelSetting(); });
        // The MG mode button lies under the "locked" cover that PlayerLevelCount shows until LevelUnlock 6.
        Tap(Lay.Ui("MGModeButton", main), () => { if (!level.MGModeUnlockButton.activeSelf) { mm.MainPnl.SetActive(false); mm.GunSelectionPanel.SetActive(true); mm.MGPanelSetting(); } });
        Tap(Lay.Ui("SettingButton", main), () => { mm.SettingPnl.SetActive(true); mm.ClickSetting(); });
        Tap(Lay.Ui("CloseButton", settings), () => { mm.settingclosebtnfnc(); mm.SettingPnl.SetActive(false); });
        Tap(Lay.Ui("ProfileButton", main), () => mm.ProfileImageChangePnl.SetActive(true));
        // n copies i, so each lambda keeps its own picture number rather than the loop's final
        // value.
        for (int i = 1; i <= 7; i++) { int n = i; Tap(Lay.Ui("Pic" + n, pics), () => mm.PicImgChangefnc(n)); }
        Tap(mm.SniperButton, mm.SniperPanelSetting);
        Tap(mm.MGButton, mm.MGPanelSetting);
        Tap(shop.RightClickButton, shop.GunSelectionRightBtn);
        Tap(shop.LeftClickButton, shop.GunSelectionLeftBtn);
        Tap(shop.BuyButton, shop.BuyBtnFnc);
        Tap(shop.UpgradeButton, shop.UpgradeButtonFnc);
        Tap(shop.DimondUpgradeButton, shop.UpgradeDimondButtonFnc);
        Tap(shop.NextButton, () => { mm.GunSelectionPanel.SetActive(false); mm.SniperLevelPnl.SetActive(true); });
        Tap(shop.MGRightButton, shop.MGRightButtonFnc);
        Tap(shop.MGLeftButton, shop.MGLeftButtonFnc);
        Tap(shop.MGUpgradeButton, shop.MGCashUpgradeButtonFnc);
        Tap(shop.MGDimondUpgradeButton, shop.MGDimondUpgradeFnc);
        Tap(shop.MGNextButton, () => { mm.GunSelectionPanel.SetActive(false); mm.MGLevelPnl.SetActive(true); });
        // The lambda reads mm.DimondPnl only when tapped. The next line assigns it, and that
        // happens before any tap can run.
        Tap(Lay.Ui("DimondButton", main), () => mm.DimondPnl.SetActive(true));
        Tap(Lay.Ui("WatchAdButton", (mm.DimondPnl = Lay.Ui("DimondPnl", root, false)).transform), () => ads.AddDiamonds(10));
        // Same ordering as above: CashPanel is assigned on the next line, before this lambda can
        // run.
        Tap(Lay.Ui("CashButton", main), () => mm.CashPanel.SetActive(true));
        Tap(Lay.Ui("WatchAdButton", (mm.CashPanel = Lay.Ui("CashPanel", root, false)).transform), () => ads.AddCashs(500));
        Tap(Lay.Ui("BackButton", root), mm.BackButtonFnc);
        Tap(Lay.Ui("CloseButton", mission), mm.DinoOffFnc);
        Tap(Lay.Ui("ClaimButton", reward.DailyRewardPnl.transform), reward.ClaimRewardButtonFnc);
        Tap(Lay.Ui("SpinButton", wheel.transform), spin.Spin);
        Tap(Lay.Ui("ClaimButton", spin.SpinWin.transform), spin.ClaimButtonFnc);
    }

    /// <summary>
    /// This reuses a Button already on the object or adds one, so Host.Press can find it. Each call
    /// adds one more listener.
    /// </summary>
    static void Tap(GameObject go, UnityEngine.Events.UnityAction onClick)
    {
        (go.GetComponent<Button>() ?? go.AddComponent<Button>()).onClick.AddListener(onClick);
    }

    static Guns Gun(int num, int price, int damage, int clip, int accuracy, int zoom)
    {
        // Upgrade costs scale from the price with integer maths. A price of 500 gives 900, 1500
        // and 10 diamonds; 400 gives 720, 1200 and 8.
        Guns g = new Guns { MyGunNum = num, Upgrade1Amount = price, Upgrade2Amount = price * 9 / 5, Upgrade3Amount = price * 3, UpgradeDimondAmount = price / 50 };
        // Each gun gets four levels. For damage 50 and clip 5, damage runs 50, 75, 100, 125 and
        // the clip 5, 6, 7, 8. Accuracy gains 10 a level, the zoom value stays 10 and the fake
        // zoom gains 2.
        g.MyValues = Enumerable.Range(0, 4).Select(l => new LevelValues { LevelName = "Level " + (l + 1), DamageValue = damage * (2 + l) / 2,
            ClipSizeValue = clip * (4 + l) / 4, AccuracyValue = accuracy + 10 * l, ZoomValue = 10, ZoomFakeValue = zoom + 2 * l }).ToArray();
        return g;
    }

    /// <summary>A pager's pages, 800 apart on its sliding panel, and the centre it snaps them to.</summary>
    static Image[] Pages(Component pager, int count, out RectTransform panel, out RectTransform center)
    {
        // Both out values are set before the pages are made, and Center and Pages are siblings
        // under the pager.
        center = (RectTransform)Lay.Ui("Center", pager.transform).transform;
        RectTransform pages = panel = (RectTransform)Lay.Ui("Pages", pager.transform).transform;
        // At sets world positions, so Page1 stands at x 0, Page2 at 800 and Page3 at 1600.
        return Enumerable.Range(0, count).Select(p => Lay.Add<Image>("Page" + (p + 1), pages).gameObject.At(800 * p, 0, 0).GetComponent<Image>()).ToArray();
    }

    /// <summary>Level n with its locked button (child 0) and lock (child 1), 10 a page.</summary>
    static GameObject[] LevelButtons(Image[] pages, int count, Action<int> onClick)
    {
        GameObject[] levels = new GameObject[count];
        // Level i + 1 goes on page i / 10: Level10 lands on Page1 and Level11 on Page2.
        for (int i = 0; i < count; i++)
        {
            // n is copied on each pass, so each button's lambda calls onClick with its own level.
            int n = i + 1;
            levels[i] = Lay.Ui("Level" + n, pages[i / 10].transform);
            // Every button starts not interactable, so Host.Press refuses it until it is enabled.
            // The Button is child 0 and the Lock is child 1.
            Lay.Button("Button", levels[i].transform, () => onClick(n)).interactable = false;
            Lay.Ui("Lock", levels[i].transform);
        }
        return levels;
    }
}
