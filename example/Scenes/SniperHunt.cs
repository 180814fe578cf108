// Build index 2: the sniper hunt. "Manager" holds GameManager, DinoSpawnManager and TimeManager (off:
// slow motion while on); the player rig; the HUD with the scope, the infrared button and meter, the
// objective panels and the end panels; "IndicatorCanvas"; the dino prefabs; the waypoints the dinos
// find by name; the escape trigger; one each of the pickups, the crate and the light.
//
// The ground plan, seen from the player at the origin looking along +z: prey come in from the left at
// z 50-65 (P/S walk, R/K flee), predators patrol further back (Z/Y) and charge along A/B/C, flyers
// come over from the far left (FD/FI) and leave behind the player (FE). Every ground route ends in
// the escape trigger on the right at (30, 0, 60).
using UnityEngine;
using UnityEngine.UI;
using Greyman;

public static partial class Scenes
{
    static void SniperHunt()
    {
        GameObject manager = Lay.Obj("Manager");
        manager.AddComponent<AudioSource>().clip = Lay.Clip("music");
        GameManager game = manager.AddComponent<GameManager>();
        DinoSpawnManager spawner = manager.AddComponent<DinoSpawnManager>();
        manager.AddComponent<TimeManager>().enabled = false;

        Transform canvas = Lay.Ui("Canvas").transform;
        Transform main = Lay.Ui("MainPanel", canvas).transform;
        GameObject player = Player("Sniper", main);
        spawner.Player = player;
        raycastfire fire = player.GetComponentInChildren<raycastfire>();
        game.MainPanel = fire.MainPnl = main.gameObject;
        game.TimeText = Lay.Text("TimeText", main);
        player.GetComponent<playercontroller>().PlayerHealthSlider = Lay.Slider("PlayerHealth", main, 0, 1, 1);
        game.FireButton = Lay.Ui("FireButton", main);
        game.FireCount = Lay.Ui("FireCount", main);
        game.TrackPad = Lay.Ui("TrackPad", main);
        // The level 5 tutorial swaps the black cover and the zoom slider within this group.
        Transform zoom = Lay.Ui("ZoomControls", main).transform;
        game.InfraredTaturialBlackImage = Lay.Ui("InfraredTaturialBlackImage", zoom, false);
        game.zoomslider = Lay.Slider("ZoomSlider", zoom);
        game.zoomslider.onValueChanged.AddListener(v => game.ZoomSliderFnc());
        game.ZoomSlider = game.zoomslider.gameObject;
        player.GetComponentInChildren<sniper>().ZoomSlider = game.zoomslider;
        game.ZoomText = Lay.Text("ZoomText", game.ZoomSlider.transform);
        game.SliderHand = Lay.Ui("SliderHand", zoom, false);
        game.InfaradButton = Lay.Button("InfaradButton", main, game.InfardButtonFnc, false).gameObject;
        game.InfaradImage = Lay.Add<Image>("InfaradMeter", game.InfaradButton.transform);
        game.InfaradImage.type = Image.Type.Filled;
        game.ZoomImage = fire.ZoomImage = Lay.Ui("ZoomImage", canvas, false);
        game.ShotTextPanel = Lay.Ui("ShotTextPanel", canvas);
        game.ShotText = Lay.Text("ShotText", game.ShotTextPanel.transform).gameObject;
        game.ShotText.AddComponent<Animator>();
        game.LevelCompletePnl = Lay.Ui("LevelCompletePnl", canvas, false);
        game.LevelCashText = Lay.Text("LevelCashText", game.LevelCompletePnl.transform);
        game.TotalCashText = Lay.Text("TotalCashText", game.LevelCompletePnl.transform);
        game.LevelFailedPanl = Lay.Ui("LevelFailedPanl", canvas, false);
        game.LevelFailedCashText = Lay.Text("LevelFailedCashText", game.LevelFailedPanl.transform);
        game.LevelFailedTotalCashText = Lay.Text("LevelFailedTotalCashText", game.LevelFailedPanl.transform);
        game.UnlockallButton = Lay.Ui("UnlockallButton", canvas);
        game.SoundAudioSource = Lay.Add<AudioSource>("ButtonSound", canvas);
        game.SoundAudioSource.clip = Lay.Clip("click");
        // Left None in the scene: GameManager finds the scope camera by its tag.
        Lay.None.Add("GameManager.ScopeCamera");
        SniperObjectives(spawner, main);
        spawner.OffScreenIndicator = Lay.Obj("IndicatorCanvas").AddComponent<OffScreenIndicator>();
        spawner.Levels = new GameObject[12];
        for (int i = 0; i < 12; i++) spawner.Levels[i] = Lay.Obj("Area" + (i + 1), null, false);

        SniperDinos(spawner);
        Transform points = Lay.Obj("Waypoints").transform;
        spawner.PreyDinoSpawnPoint = spawner.ParasauroSpawnPoint = Lay.Obj("PreySpawn", points).At(-30, 0, 60);
        spawner.PredatorSpawnPoint = Lay.Obj("PredatorSpawn", points).At(-30, 0, 85);
        spawner.FlyDinoSpawnPoint = Lay.Obj("FlySpawn", points).At(-40, 20, 80);
        Route(points, "P", -20, 60, -5, 65, 10, 60, 30, 60);
        Route(points, "S", -20, 55, -5, 50, 10, 55, 30, 60);
        Route(points, "R", -15, 80, 10, 80, 30, 60);
        Route(points, "K", -15, 40, 10, 40, 30, 60);
        Route(points, "Z", -15, 80, 0, 85, 15, 80, 30, 60);
        Route(points, "Y", -15, 90, 0, 75, 15, 90, 30, 60);
        Route(points, "A", -20, 50, -10, 25, -3, 10);
        Route(points, "B", 0, 50, 0, 25, 0, 10);
        Route(points, "C", 20, 50, 10, 25, 3, 10);
        Lay.Obj("AttackingRange", points).At(0, 0, 70);
        Lay.Obj("AttackingRange2", points).At(0, 0, 75);
        for (int i = 0; i < 3; i++)
        {
            Lay.Obj("FD" + (i + 1), points).At(-20 + 20 * i, 20 - 2 * i, 70 - 15 * i);
            Lay.Obj("FI" + (i + 1), points).At(20 - 20 * i, 20 - 2 * i, 70 - 15 * i);
        }
        Lay.Obj("FE1", points).At(0, 30, -40);
        Lay.Obj("FE2", points).At(0, 50, -120);

        GameObject escape = Lay.Obj("EscapeTrigger").At(30, 0, 60);
        escape.layer = 2;
        Lay.Box(escape, 6f, true);
        escape.AddComponent<Rigidbody>().isKinematic = true;
        escape.AddComponent<DinoReachedDestination>();
        GameObject ground = Lay.Obj("Terrain", null, true, "Terrain").At(0, -1f, 0);
        ground.transform.localScale = new Vector3(600, 1, 600);
        Lay.Box(ground, 1f);

        // One of each pickup at the player's feet (nothing moves the player: they are taken on the
        // first physics step), the crate within melee reach with its loot landing on the player, and
        // a flickering light off to the player's left.
        Pickup<grenadepickup>("GrenadePickup", -0.5f).player = player;
        TriggerWeapon weapon = Pickup<TriggerWeapon>("CrossbowPickup", 0);
        weapon.player = player;
        weapon.weaponNumber = 1;
        TriggerClip clip = Pickup<TriggerClip>("AmmoPickup", 0.5f);
        clip.player = player;
        clip.ammo = 10;
        GameObject crate = Lay.Obj("Crate").At(0, 0.5f, 0.6f);
        Lay.Box(crate, 1f);
        grenadepickup loot = Pickup<grenadepickup>("GrenadePickup", 0);
        loot.player = player;
        crate.AddComponent<crate>().spawnobject = Lay.Prefab(loot.gameObject).transform;
        GameObject light = Lay.Obj("Light").At(-3, 3, 5);
        light.AddComponent<Light>();
        light.AddComponent<Lightflicker>();
    }

    static T Pickup<T>(string name, float x) where T : Component
    {
        GameObject go = Lay.Obj(name).At(x, 0.5f, 0);
        go.layer = 2;
        Lay.Box(go, 1f, true);
        return go.AddComponent<T>();
    }

    /// <summary>Waypoints named prefix1, prefix2, ... at the given x, z pairs on the ground.</summary>
    static void Route(Transform parent, string prefix, params float[] xz)
    {
        for (int i = 0; i < xz.Length / 2; i++) Lay.Obj(prefix + (i + 1), parent).At(xz[2 * i], 0, xz[2 * i + 1]);
    }

    /// <summary>The objective panels: 1, 2, 3 or 5 lines, each with its goal, its count and its tick.</summary>
    static void SniperObjectives(DinoSpawnManager s, Transform main)
    {
        Text[] goal, count;
        GameObject[] ok;
        s.Type1 = Objective("Type1", main, 1, out goal, out count, out ok);
        s.DinoObjectiveType1Text = goal[0]; s.KillDinoObjectiveType1Text = count[0]; s.Type1OkImage = ok[0];
        s.Type2 = Objective("Type2", main, 2, out goal, out count, out ok);
        s.DinoObjectiveType2UpperText = goal[0]; s.KILLDinoObjectiveType2UpperText = count[0]; s.Type2OkUpperImage = ok[0];
        s.DinoObjectiveType2LowerText = goal[1]; s.KILLDinoObjectiveType2LowerText = count[1]; s.Type2OkLowerImage = ok[1];
        s.Type3 = Objective("Type3", main, 3, out goal, out count, out ok);
        s.DinoObjectiveType3UpperText = goal[0]; s.KILLDinoObjectiveType3UpperText = count[0]; s.Type3UpperOkImage = ok[0];
        s.DinoObjectiveType3MiddleText = goal[1]; s.KILLDinoObjectiveType3MiddleText = count[1]; s.Type3MiddleOkImage = ok[1];
        s.DinoObjectiveType3LowerText = goal[2]; s.KILLDinoObjectiveType3LowerText = count[2]; s.Type3LowerOkImage = ok[2];
        s.Type5 = Objective("Type5", main, 5, out goal, out count, out ok);
        s.DinoObjectiveType5Text1 = goal[0]; s.KILLDinoObjectiveType5Text1 = count[0]; s.Type5OkImage1 = ok[0];
        s.DinoObjectiveType5Text2 = goal[1]; s.KILLDinoObjectiveType5Text2 = count[1]; s.Type5OkImage2 = ok[1];
        s.DinoObjectiveType5Text3 = goal[2]; s.KILLDinoObjectiveType5Text3 = count[2]; s.Type5OkImage3 = ok[2];
        s.DinoObjectiveType5Text4 = goal[3]; s.KILLDinoObjectiveType5Text4 = count[3]; s.Type5OkImage4 = ok[3];
        s.DinoObjectiveType5Text5 = goal[4]; s.KILLDinoObjectiveType5Text5 = count[4]; s.Type5OkImage5 = ok[4];
    }

    static GameObject Objective(string name, Transform parent, int lines, out Text[] goal, out Text[] count, out GameObject[] ok)
    {
        GameObject panel = Lay.Ui(name, parent, false);
        goal = new Text[lines]; count = new Text[lines]; ok = new GameObject[lines];
        for (int i = 0; i < lines; i++)
        {
            Transform line = Lay.Ui("Line" + (i + 1), panel.transform).transform;
            goal[i] = Lay.Text("Goal", line);
            count[i] = Lay.Text("Count", line);
            ok[i] = Lay.Ui("Ok", line, false);
        }
        return panel;
    }
}
