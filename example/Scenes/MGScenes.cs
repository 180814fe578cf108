// Build indices 3 and 4: the MG wave levels and the MG boss levels. Both hold the MG player rig (root,
// camera with raycastfire, machine gun, the focus camera of levels 1 and 4), the HUD with its health bars,
// popups and end panels, the enemy prefabs and the waypoints that the enemies find by name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MGWaves()
    {
        // MGCommon builds the shared ground, HUD and player first and returns the references used
        // below. The route points that follow sit 5 apart in x and 10 apart in z: A1 is at (-22.5,
        // 0, 50), A3 at (-22.5, 0, 30) and J1 at (22.5, 0, 50).
        MGHud hud = MGCommon();
        // Walker routes A1..J3, their attack spots AA1..AC2 and the flyers' dive points FA1, FA2.
        for (int k = 0; k < 10; k++)
            for (int i = 0; i < 3; i++) Lay.Obj((char)('A' + k) + "" + (i + 1)).At((k - 4.5f) * 5, 0, 50 - 10 * i);
        // Attack spots are named A plus a letter plus a digit, all at z 10 with x = (k - 1) * 8 +
        // i * 4 - 2. So AA1 is at -10, AA2 at -6, AB1 at -2 and AC2 at 10.
        for (int k = 0; k < 3; k++)
            for (int i = 0; i < 2; i++) Lay.Obj("A" + (char)('A' + k) + (i + 1)).At((k - 1) * 8 + i * 4 - 2, 0, 10);
        // The two dive points mirror each other: FA1 is at (-8, 5, 15) and FA2 at (8, 5, 15).
        for (int i = 0; i < 2; i++) Lay.Obj("FA" + (i + 1)).At(i * 16 - 8, 5, 15);

        // These are two walker and two flyer templates. Names 0 and 1 go to the walkers and names
        // 2 and 3 to the flyers, and every wave below draws only from these four.
        GameObject[] walkers = new GameObject[2], flyers = new GameObject[2];
        string[] names = { "Raptor", "Dilo", "Pteranodon", "Quetzalcoatlus" };
        for (int i = 0; i < 2; i++)
        {
            // MGEnemy already adds the Animator and AudioSource that the lines below read back
            // with GetComponent, so they are found here.
            GameObject w = MGEnemy(names[i], 2f);
            MGWalikingDinoAI ai = w.AddComponent<MGWalikingDinoAI>();
            ai.MyName = names[i];
            ai.MyAgent = w.AddComponent<NavMeshAgent>();
            ai.MyAnimator = w.GetComponent<Animator>();
            ai.myAudioSource = w.GetComponent<AudioSource>();
            ai.StandDistancePlayer = 3f;
            // These are arrays of nulls with fixed lengths. Lay.FillAll fills a field only when
            // the field itself is null, so it leaves these arrays and their empty slots as they
            // are.
            ai.MovingPoints = new GameObject[3];
            ai.AttackPoints = new GameObject[2];
            walkers[i] = w;
            // The flyers alternate between the MGFlyDino and MGFlyDino2 templates, both of size 2.
            GameObject f = MGEnemy(i == 0 ? "MGFlyDino" : "MGFlyDino2", 2f);
            MGFlyDino fly = f.AddComponent<MGFlyDino>();
            fly.MyName = names[i + 2];
            fly.speed = 8f; fly.turnspeed = 3f; fly.DistanceToPlayer = 3f;
            fly.MyAnimator = f.GetComponent<Animator>();
            fly.audioSource = f.GetComponent<AudioSource>();
            fly.MovingPoints = new GameObject[4];
            fly.AttackPoints = new GameObject[2];
            flyers[i] = f;
        }

        // The spawner and the gameplay manager share one Manager object. The spawner takes its
        // points, the progress bar and the three panels from the HUD.
        GameObject manager = Lay.Obj("Manager");
        MGDinoSpawnManager spawner = manager.AddComponent<MGDinoSpawnManager>();
        spawner.DinoSpawnPoints = hud.SpawnPoints;
        spawner.FlyDinoSpawnPoints = hud.FlyPoints;
        // The progress bar is a fresh slider running 0 to 1, starting at 0, under MainPanel.
        spawner.LevelProgressBar = Lay.Slider("LevelProgress", hud.MainPanel.transform);
        spawner.LevelCompletePanel = hud.Complete;
        spawner.LevelFailedPanel = hud.Failed;
        spawner.FlyingWarning = hud.Warning;
        // One entry per wave level (MGLevel 1, 2, 3, 5, ... 19): more waves, walkers and flyers as they go.
        spawner.LevelDetails = new LevelWavesDetails[15];
        for (int l = 0; l < 15; l++)
        {
            // A level has 2 + l / 5 waves: 2 for l from 0 to 4, 3 for 5 to 9 and 4 for 10 to 14.
            LevelWaves[] waves = new LevelWaves[2 + l / 5];
            for (int w = 0; w < waves.Length; w++)
            {
                List<GameObject> enemies = new List<GameObject>();
                // Each wave has 1 + w + l / 3 walkers, alternating templates and starting at
                // walkers[l % 2]. For l = 0, w = 0 that is one Raptor; for l = 14, w = 3 it is
                // eight, starting with Raptor.
                for (int i = 0; i < 1 + w + l / 3; i++) enemies.Add(walkers[(i + l) % 2]);
                // Each wave has w + l / 7 flyers. So the first wave of levels 0 to 6 has none,
                // while l = 14, w = 3 has five, MGFlyDino first.
                for (int i = 0; i < w + l / 7; i++) enemies.Add(flyers[i % 2]);
                waves[w] = new LevelWaves { EnemyType = enemies.ToArray() };
            }
            // The level number l + 1 + l / 3 steps over every fourth number: l = 2 gives 3, l = 3
            // gives 5 and l = 14 gives 19.
            spawner.LevelDetails[l] = new LevelWavesDetails { LevelName = "MG Level " + (l + 1 + l / 3), LevelWaves = waves };
        }
        MGGamePlayManager play = manager.AddComponent<MGGamePlayManager>();
        play.PlayerHealthSlider = hud.Health;
        play.PlayerHealthSlider2 = hud.Health2;
        play.CashText = hud.CashText;
        play.DropItem = hud.DropItem;
        play.MainPanel = hud.MainPanel;
        play.Money = hud.Money;
        play.SoundAudioSource = hud.Sound;
        // The slider's new value is dropped; the handler only calls the manager's method on each
        // change of the player's health bar.
        hud.Health.onValueChanged.AddListener(v => play.HealthSliderValueChangeFnc());
    }

    static void MGBoss()
    {
        // This scene uses the same shared ground, HUD and player as the wave scene. Here the
        // Manager also gets an AudioSource before the boss spawner is added.
        MGHud hud = MGCommon();
        GameObject manager = Lay.Obj("Manager");
        manager.AddComponent<AudioSource>();
        MGBossDinoSpawner spawner = manager.AddComponent<MGBossDinoSpawner>();
        spawner.DinoSpawnPoints = hud.SpawnPoints;
        spawner.FlyDinoSpawnPoints = hud.FlyPoints;
        spawner.TotalFlyDinoAtATime = 4;
        // The bosses of MGLevel 4, 8, 12, 16 and 20, each tougher.
        spawner.BossDino = new GameObject[5];
        spawner.DinoFaces = new Sprite[5];
        for (int i = 0; i < 5; i++)
        {
            // Boss templates are size 5 and pass Roar as unless, so the attack damage events stop
            // while the Animator is in Roar. RoarPlayFnc is sent once, 0.2 s into each stay in
            // Roar, since repeat is 0 and the event clock resets when the state is left.
            GameObject b = MGEnemy("MGBoss" + (i + 1), 5f, "Roar");
            Lay.Event(b, "Roar", "RoarPlayFnc", 0.2f);
            MGBossScript boss = b.AddComponent<MGBossScript>();
            // Health rises by 1000 per boss: 2000 for the first and 6000 for the fifth.
            boss.Health = 2000 + 1000 * i;
            boss.AttackTimer = 30f;
            boss.MyAgent = b.AddComponent<NavMeshAgent>();
            boss.MyAgent.speed = 5f;
            boss.MyAnimator = b.GetComponent<Animator>();
            boss.myAudioSource = b.GetComponent<AudioSource>();
            // Five null slots, which FillAll leaves as they are because the array itself is not
            // null.
            boss.MovingPoints = new GameObject[5];
            spawner.BossDino[i] = b;
            spawner.DinoFaces[i] = Lay.Sprite("BossFace" + (i + 1));
        }
        // The flying boss keeps the Animator that MGEnemy gave it and also gets an Animation, and
        // MyAnimation refers to that Animation.
        GameObject f = MGEnemy("MGFlyBoss", 2f);
        MGFlyBossLevel fly = f.AddComponent<MGFlyBossLevel>();
        fly.MyName = "Pteranodon";
        fly.Health = 200f;
        fly.speed = 8f; fly.turnspeed = 3f; fly.DistanceToPlayer = 3f;
        fly.MyAnimation = f.AddComponent<Animation>();
        fly.audioSource = f.GetComponent<AudioSource>();
        fly.MovingPoints = new GameObject[4];
        spawner.FlyDino = f;
        spawner.DinoFaceShowImage = Lay.Add<Image>("BossFace", hud.MainPanel.transform);
        // No field holds this bar; it is marked only by the tag DinoHealth. It differs from the
        // raycastfire bar, which MGCommon names DinoHealth.
        Lay.Slider("BossHealth", hud.MainPanel.transform).tag = "DinoHealth";
        spawner.PlayerHealthSlider = hud.Health;
        spawner.PlayerHealth2ndSlider = hud.Health2;
        spawner.CashText = hud.CashText;
        spawner.DropItem = hud.DropItem;
        spawner.MainPanel = hud.MainPanel;
        spawner.Money = hud.Money;
        spawner.SoundAudioSource = hud.Sound;
        spawner.LevelCompletePanel = hud.Complete;
        spawner.LevelFailedPanel = hud.Failed;
        spawner.FlyingWarning = hud.Warning;
        // This is the same hook as in the wave scene: each change of the player's health bar calls
        // Changehealthslidervalue, and the value is ignored.
        hud.Health.onValueChanged.AddListener(v => spawner.Changehealthslidervalue());
    }

    /// <summary>What the two MG scenes share, for their spawner to take.</summary>
    class MGHud
    {
        /// <summary>
        /// MGCommon fills these fields, and the two point arrays have exactly the lengths its loops
        /// write.
        /// </summary>
        public Slider Health, Health2;
        public GameObject MainPanel, CashText, DropItem, Money, Complete, Failed, Warning;
        public GameObject[] SpawnPoints = new GameObject[5], FlyPoints = new GameObject[4];
        public AudioSource Sound;
    }

    /// <summary>
    /// The ground, spawn and flying points, the HUD, the end panels (whose animation pays the tally), the
    /// popups and money prefabs, and the player: root -> Head -> Main Camera with the gun and the focus camera.
    /// </summary>
    static MGHud MGCommon()
    {
        MGHud hud = new MGHud();
        // A 1000-unit box centred at y -500 has its top face at y 0, the height where the spawn
        // points and routes stand.
        Lay.Box(Lay.Obj("Terrain", null, true, "Terrain").At(0, -500, 0), 1000f);
        // Spawn points are 15 apart at z 70, from SpawnPoint1 at x -30 to SpawnPoint5 at x 30. Fly
        // points are 12 apart at y 15, z 40, at x -18, -6, 6 and 18.
        for (int i = 0; i < 5; i++) hud.SpawnPoints[i] = Lay.Obj("SpawnPoint" + (i + 1)).At((i - 2) * 15, 0, 70);
        for (int i = 0; i < 4; i++) hud.FlyPoints[i] = Lay.Obj("Fly" + (i + 1)).At((i - 1.5f) * 12, 15, 40);

        Transform canvas = Lay.Ui("Canvas").transform;
        hud.MainPanel = Lay.Ui("MainPanel", canvas);
        Transform main = hud.MainPanel.transform;
        // Both health bars run from 0 to 1 and start full.
        hud.Health = Lay.Slider("HealthBar", main, 0f, 1f, 1f);
        hud.Health2 = Lay.Slider("HealthBar2", main, 0f, 1f, 1f);
        Image aim = Lay.Add<Image>("Aim", main);
        GameObject controls = Lay.Ui("Controls", main);
        GameObject fire = Lay.Button("Fire", controls.transform).gameObject;
        // The warning is an inactive object with an Animator, and the spawner takes it as a
        // GameObject.
        hud.Warning = Lay.Add<Animator>("FlyingWarning", main, false).gameObject;
        // A blank 0.2 s click clip that plays only when asked, because playOnAwake is off.
        hud.Sound = Lay.Add<AudioSource>("ButtonSound", canvas);
        hud.Sound.clip = Lay.Clip("click", 0.2f);
        hud.Sound.playOnAwake = false;
        // Both end panels start inactive, so their tally events begin only once a panel is shown.
        hud.Complete = MGPanel("LevelCompletePanel", canvas);
        hud.Failed = MGPanel("LevelFailedPanel", canvas);
        GameObject info = Lay.Add<Animator>("DinoInfoPanel", canvas, false).gameObject;
        // With no state, the Title's event only needs its object to be active. PlaySoundEffect is
        // sent 0.1 s after the info panel is shown, once per showing, because OnEnable resets the
        // clip clock.
        Lay.Event(Lay.Add<PlaySoundEffectForTitle>("Title", info.transform).gameObject, null, "PlaySoundEffect", 0.1f);
        // CashText, DropItem and Money are templates. Each gets its Text child or component after
        // Lay.Prefab returns it.
        hud.CashText = Lay.Prefab(Lay.Ui("CashText"));
        Lay.Text("Text", hud.CashText.transform);
        hud.DropItem = Lay.Prefab(Lay.Ui("DropItem"));
        Lay.Text("Text", hud.DropItem.transform);
        hud.Money = Lay.Prefab(Lay.Obj("Money"));
        hud.Money.AddComponent<ItemDrop>();

        // The Player tag is what Host.Aim searches for, and Aim turns the root of this object.
        GameObject root = Lay.Obj("playerController", null, true, "Player");
        playercontroller player = root.AddComponent<playercontroller>();
        player.Mode = "MGMode";
        player.PlayerHealthSlider = hud.Health;
        weaponselector weapons = root.AddComponent<weaponselector>();
        root.AddComponent<playerrotate>();
        Lay.Obj("PlayerCube", root.transform, true, "PlayerCube");
        // The camera sits 1.7 up on Head and carries the MainCamera tag, so Camera.main, which
        // Host.Aim uses, returns it.
        GameObject cam = Lay.Obj("Main Camera", Lay.Obj("Head", root.transform).At(0, 1.7f, 0).transform, true, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<camerarotate>();
        raycastfire ray = cam.AddComponent<raycastfire>();
        // A mask of -1 has every bit set, so rays test all layers.
        ray.mask = -1;
        ray.inaccuracy = 0.01f;
        ray.AimImage = aim;
        ray.DinoFaceShowImage = Lay.Add<Image>("DinoFace", main);
        ray.DinoNameText = Lay.Text("DinoName", main);
        ray.DinoHealthSlider = Lay.Slider("DinoHealth", main);
        // Ten face sprites, named Face0 to Face9.
        ray.DinoFaceSprite = new Sprite[10];
        for (int i = 0; i < 10; i++) ray.DinoFaceSprite[i] = Lay.Sprite("Face" + i);
        // A far clip plane of 1 limits this camera to what lies within one unit of it. Unlike the
        // cameras FillAll makes, it stays enabled.
        Camera weaponCamera = Lay.Add<Camera>("WeaponCamera", cam.transform);
        weaponCamera.farClipPlane = 1f;
        GameObject gun = Lay.Obj("arms@AMrifle", cam.transform);
        gun.AddComponent<AudioSource>();
        // The one weapon is owned from the start: HaveWeapons matches Weapons slot for slot.
        gun.AddComponent<genericShooter>().player = root.transform;
        weapons.Weapons = new[] { gun };
        weapons.HaveWeapons = new[] { true };
        weapons.AimImage = aim.gameObject;
        weapons.AmmoText = Lay.Text("Ammo", main);

        GameObject focusCamera = Lay.Obj("FocusCamera", cam.transform);
        // The focus camera starts disabled. Its script is handed the info panel, the controls, the
        // fire button and both cameras.
        focusCamera.AddComponent<Camera>().enabled = false;
        focusCamera.AddComponent<AudioSource>();
        FocusCameraScript focus = focusCamera.AddComponent<FocusCameraScript>();
        focus.dinoInfoPanel = info;
        focus.controls = controls;
        focus.mainCamera = cam;
        focus.fireButton = fire;
        focus.weaponCamera = weaponCamera;
        focus.timeToCompleteAction = 1.5f;
        focus.distanceToStop = 6f;
        focus.timeScaleSpeed = 0.1f;
        focus.hightIncrease = 0.01f;
        // This makes FillAll leave FocusCameraScript.target null. Adding the entry again when the
        // second MG scene is built does nothing, because None is a set.
        Lay.None.Add("FocusCameraScript.target");
        return hud;
    }

    /// <summary>An end panel: its animation pays the tally through LevelComplete, one line after another.</summary>
    static GameObject MGPanel(string name, Transform canvas)
    {
        // The panel starts inactive, with LevelComplete on it to receive the tally messages.
        GameObject panel = Lay.Ui(name, canvas, false);
        panel.AddComponent<LevelComplete>();
        string[] tally = { "AddScore", "AddHeadShotScore", "AddDropItemScore", "AddHealthScore" };
        // Four events with no state fire at 0.5, 1, 1.5 and 2 s after the panel is shown. Each is
        // sent once per showing, since repeat is 0.
        for (int i = 0; i < 4; i++) Lay.Event(panel, null, tally[i], 0.5f * (i + 1));
        return panel;
    }

    /// <summary>
    /// An enemy prefab: animator, audio, a model, body and head hit colliders (tag "DinoE", ApplyDemage), and
    /// its attack clip's event hurting the player once a second while it attacks (not while in "unless").
    /// </summary>
    static GameObject MGEnemy(string name, float size, string unless = null)
    {
        GameObject go = Lay.Obj(name);
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>().playOnAwake = false;
        Lay.Obj("Model", go.transform).AddComponent<SkinnedMeshRenderer>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject part = Lay.Obj(i == 1 ? "Head" : "Body", go.transform, true, "DinoE");
            // For size 2, the head box is 2 wide at (0, 1.6, 1.2) and the body box is 1 wide at
            // (0, 1, 0). Shoottype is 1 for the head and 2 for the body.
            part.transform.localPosition = i == 1 ? new Vector3(0, size * 0.8f, size * 0.6f) : new Vector3(0, size / 2, 0);
            Lay.Box(part, size / i);
            part.AddComponent<ApplyDemage>().Shoottype = i;
        }
        // While the Animator is in Attack, DamageToPlayer is sent at 0.5 s and then every second
        // (0.5, 1.5, 2.5). Leaving Attack, or entering the unless state, restarts the count.
        Lay.Event(go, "Attack", "DamageToPlayer", 0.5f, 1f, unless);
        // Every part is added before the object is passed to Lay.Prefab.
        return Lay.Prefab(go);
    }
}
