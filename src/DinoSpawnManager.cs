/*
 * Sets up one of 25 numbered levels when the scene starts, then feeds it dinosaurs on timers.
 * Start reads the level number from the PlayerPrefs key "Level". Its switch activates level
 * scenery, sets the shared health value, the per-species kill targets and the total
 * DinoToBeKilled, writes objective labels into one of the Type1, Type2, Type3 or Type5 panels,
 * fills in GameManager's timer, rewards and flags, and in most cases schedules spawner methods by
 * name with InvokeRepeating. Each counted spawner bumps its own species counter, instantiates a
 * prefab at a spawn point, registers an off-screen indicator, records the dinosaur in
 * DinoSpawnList and the static TotalDinoSpawn, and refreshes DinoListIsComplete; it cancels its
 * own schedule once its counter reaches MiniMumDinoSpawn. KillTextSettingMainFnc redraws the
 * remaining-kill numbers from the kill fields, and CheckGameIsFailed schedules
 * GameManager.LevelFailed when the list is empty, the planned spawns are done and the kill total
 * is unmet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Greyman;

public class DinoSpawnManager : MonoBehaviour {
    /// <summary>
    /// Prefab arrays read at fixed indexes by Start and the spawners (Prey 0 to 5, Predator 0 to
    /// 10), so the Inspector order must match those indexes or the wrong species spawns.
    /// </summary>
    public GameObject[] Prey;
    public GameObject[] Predator;
    /// <summary>
    /// Level scenery roots that Start activates by index 0 to 11; several levels share one root,
    /// for example levels 2 and 4 both use Levels[0], and levels 1 and 5 activate none.
    /// </summary>
    public GameObject[] Levels;
    public GameObject Player;

    /// <summary>
    /// Every counted spawner copies the position and rotation of one of these points;
    /// ParasauroSpawnPoint is used only by ParasusauDinoSpawan, which only level 2 schedules.
    /// </summary>
    public GameObject ParasauroSpawnPoint;
    public GameObject PreyDinoSpawnPoint;
    public GameObject PredatorSpawnPoint;
    public GameObject FlyDinoSpawnPoint;
    /// <summary>
    /// Objective panels: Start activates exactly one of these per level, and KillTextSettingFnc
    /// decides which labels to write by testing them in the order Type1, Type2, Type3, Type5.
    /// </summary>
    public GameObject Type1;
    public GameObject Type2;
    public GameObject Type3;
    public GameObject Type5;

    /// <summary>
    /// Tick images that KillTextSettingFnc shows in place of a count label once that count reaches
    /// 0, one per objective slot in each panel.
    /// </summary>
    public GameObject Type1OkImage;
    public GameObject Type2OkUpperImage;
    public GameObject Type2OkLowerImage;
    public GameObject Type3UpperOkImage;
    public GameObject Type3MiddleOkImage;
    public GameObject Type3LowerOkImage;
    public GameObject Type5OkImage1;
    public GameObject Type5OkImage2;
    public GameObject Type5OkImage3;
    public GameObject Type5OkImage4;
    public GameObject Type5OkImage5;

    /// <summary>
    /// Each counted spawn and both hand-placed dinosaurs of levels 1 and 5 are registered here with
    /// index 0; the unlimited spawners register nothing.
    /// </summary>
    public OffScreenIndicator OffScreenIndicator;
    private GameManager gameManager;
    public int LevelNum = 0;

    /// <summary>
    /// Static total of kills required. In every case Start sets it to the sum of that level's
    /// per-species targets (level 24: five species times 3 = 15), and CheckGameIsFailed compares it
    /// with GameManager.DinoKilled. Being static, it keeps the previous level's value until Start
    /// assigns it again.
    /// </summary>
    public static int DinoToBeKilled = 0;

    /// <summary>
    /// Every dinosaur made by a counted spawner, plus the level 5 velociraptor, in spawn order.
    /// Within this class the list only grows, and CheckGameIsFailed requires it to be empty before
    /// failing a level.
    /// </summary>
    public List<GameObject> DinoSpawnList = new List<GameObject>();
    /// <summary>
    /// Static count of counted spawns across all spawners of the level. Start resets it to 0, each
    /// counted spawn adds 1, and the unlimited spawners never touch it.
    /// </summary>
    public static int TotalDinoSpawn;

    /// <summary>
    /// Type1 label pair: Start writes the objective sentence into the first, and KillTextSettingFnc
    /// writes the remaining number into the second.
    /// </summary>
    public Text DinoObjectiveType1Text;
    public Text KillDinoObjectiveType1Text;

    /// <summary>
    /// Type2 labels work in upper/lower pairs; the upper count label gets the first argument of
    /// KillTextSettingFnc and the lower one the second.
    /// </summary>
    public Text DinoObjectiveType2UpperText;
    public Text DinoObjectiveType2LowerText;
    public Text KILLDinoObjectiveType2UpperText;
    public Text KILLDinoObjectiveType2LowerText;

    /// <summary>
    /// Type3 labels pair up the same way across upper, middle and lower slots, fed by the first
    /// three arguments of KillTextSettingFnc.
    /// </summary>
    public Text DinoObjectiveType3UpperText;
    public Text DinoObjectiveType3MiddleText;
    public Text DinoObjectiveType3LowerText;
    public Text KILLDinoObjectiveType3UpperText;
    public Text KILLDinoObjectiveType3MiddleText;
    public Text KILLDinoObjectiveType3LowerText;
    


    /// <summary>
    /// Type5 labels pair up by number 1 to 5, matching the five arguments of KillTextSettingFnc in
    /// order.
    /// </summary>
    public Text DinoObjectiveType5Text1;
    public Text DinoObjectiveType5Text2;
    public Text DinoObjectiveType5Text3;
    public Text DinoObjectiveType5Text4;
    public Text DinoObjectiveType5Text5;
    public Text KILLDinoObjectiveType5Text1;
    public Text KILLDinoObjectiveType5Text2;
    public Text KILLDinoObjectiveType5Text3;
    public Text KILLDinoObjectiveType5Text4;
    public Text KILLDinoObjectiveType5Text5;
    
    /// <summary>
    /// Per-species spawn cap. A counted spawner bumps its counter before testing it against this
    /// value, so each spawner yields MiniMumDinoSpawn - 1 dinosaurs (level 2: a cap of 4 gives 3
    /// parasaurolophus). Start leaves it at 0 in levels 1 and 5.
    /// </summary>
    private int MiniMumDinoSpawn;

    /// <summary>
    /// Health given to every dinosaur of the current level. Each case sets it before any spawn, and
    /// each spawner reads it at spawn time.
    /// </summary>
    private int DinoHealth;

    /// <summary>
    /// Remaining kills per species. Start seeds them with the level's targets and leaves species
    /// outside the level at 0; KillTextSettingMainFnc prints them and shows a tick for any that are
    /// 0.
    /// </summary>
    [HideInInspector]
    public int allasaurskill = 0;

    [HideInInspector]
    public int spinokill = 0;

    [HideInInspector]
    public int tricokill = 0;

    [HideInInspector]
    public int tyransokill = 0;

    [HideInInspector]
    public int velicoKill = 0;

    [HideInInspector]
    public int FlyDinoKill = 0;
    [HideInInspector]
    public int CompoKill = 0;
    [HideInInspector]
    public int Diplokill = 0;
    [HideInInspector]
    public int Parasokill = 0;
    [HideInInspector]
    public int Stegokill = 0;

    /// <summary>
    /// Turned true by CheckForListCompleteFnc once enough counted spawns have happened, and
    /// CheckGameIsFailed refuses to fail the level before that. It starts false and stays false in
    /// level 1, where no counted spawn or CheckForListCompleteFnc call happens.
    /// </summary>
    private bool DinoListIsComplete;

    /// <summary>
    /// Builds the chosen level. Inside each case, order matters only where a step reads an earlier
    /// one: DinoHealth must be set before spawning, and the kill counters and panel activation must
    /// come before KillTextSettingMainFnc.
    /// </summary>
    private void Start() {
        TotalDinoSpawn = 0;//total Number of dino spawn
        // The no-shot-type flags are static too; the levels without a shot rule set them again below.
        raycastfire.IsPreyNoShot = raycastfire.IsPredatorNoShot = false;
        // GameManager has to sit on this same GameObject. The cases write the timer and rewards
        // through this reference, while the objective flags go through the static
        // GameManager.myinstance.
        gameManager = GetComponent<GameManager>();
        // A level outside 1 to 25 matches no case, so nothing spawns, no panel shows and all kill
        // targets stay 0.
        int LevelNum = PlayerPrefs.GetInt("Level");
        switch (LevelNum) {
            case 1://all prey dino level
                // Level 1 places a single stationary stegosaurus at a fixed point and enables its
                // StillDinoScript. The dinosaur is not added to DinoSpawnList or TotalDinoSpawn.
                GameObject dino1= Instantiate(Prey[0], new Vector3(4.90f, -0.11f, 76.66f), Quaternion.Euler(0, -90f, 0));
                dino1.GetComponent<StillDinoScript>().enabled = true;
                DinoHealth = 50;
                dino1.GetComponent<StillDinoScript>().Health = DinoHealth;
                DinoToBeKilled = 1;//kill 1 stego
                Stegokill = 1;
                DinoObjectiveType1Text.text = "杀死1条剑龙:";
                OffScreenIndicator.AddIndicator(dino1.transform, 0);
                Type1.SetActive(true);
                // KillTextSettingMainFnc tests which panel is active and prints the counters, so
                // it must follow the Stegokill assignment and Type1.SetActive; here it prints 1.
                KillTextSettingMainFnc();
                // Every case uses a timer of 150. The pass and fail rewards never decrease from
                // one level to the next (pass reward 25 at level 1 up to 240 at level 25).
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 25;
                gameManager.LevelFailedReward = 10;
                break;
            case 2://only prey dino level, kill 2 prey, 4 min prey dino spawn
                Levels[0].SetActive(true);
                DinoHealth = 50;
                // InvokeRepeating names the spawner by string, so renaming a spawner method breaks
                // its schedule without a compile error. With delay 0, period 7 and cap 4, spawns
                // happen at 0, 7 and 14 seconds, and the call at 21 seconds cancels the schedule.
                InvokeRepeating("ParasusauDinoSpawan", 0, 7);
                DinoToBeKilled = 2;//kill 2 
                MiniMumDinoSpawn = 4;
                Parasokill = 2;
                DinoObjectiveType1Text.text = "杀死2只副龙:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 25;
                gameManager.LevelFailedReward = 10;
                raycastfire.IsPreyNoShot = true;
                // Every case except level 1 sets all three objective flags on
                // GameManager.myinstance, each to the value that level needs.
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 3://Fly dino level
                Levels[1].SetActive(true);
                DinoHealth = 50;
                // Cap 2 gives a single Quetzalcoatlus at time 0, and the call at 7 seconds cancels
                // the schedule. That lone spawn already makes DinoListIsComplete true, because 1 +
                // 1 >= 2.
                InvokeRepeating("QuetzalcoatlusdinoSpawn", 0, 7);
                DinoToBeKilled = 1;//kill 1
                MiniMumDinoSpawn = 2;
                FlyDinoKill = 1;
                DinoObjectiveType1Text.text = "杀死1个格扎尔考特鲁斯:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 50;
                gameManager.LevelFailedReward = 25;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = true;
                break;
            case 4://kill spino by body shot, kill 2 and 4 min dino spawn
                Levels[0].SetActive(true);
                DinoHealth = 50;
                // SipnoSaurusdinoSpawn marks each spinosaurus with ShotTypeToKilled 2, which its
                // own inline comment calls a body shot; cap 4 gives 3 of them for 2 kills.
                InvokeRepeating("SipnoSaurusdinoSpawn", 0, 7);
                DinoToBeKilled = 2;
                MiniMumDinoSpawn = 4;
                spinokill = 2;
                DinoObjectiveType1Text.text = "杀死2条棘龙 <color=red>身体射击</color>:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 50;
                gameManager.LevelFailedReward = 25;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 5://kill velociraptor by head shot
                DinoHealth = 50;
               // Level 5 places one velociraptor from Predator[10] with PredatorStillScript at a
               // fixed point, marked with ShotTypeToKilled 1, and counts it like a spawned
               // dinosaur. MiniMumDinoSpawn stays 0 here, so the CheckForListCompleteFnc call
               // below sets DinoListIsComplete at once (1 + 1 >= 0).
               GameObject veloci = Instantiate(Predator[10], new Vector3(0.73f, -0.11f, 76.66f), Quaternion.Euler(0, -90f, 0));
                veloci.GetComponent<PredatorStillScript>().ShotTypeToKilled = 1;
                veloci.GetComponent<PredatorStillScript>().Health = DinoHealth;
                OffScreenIndicator.AddIndicator(veloci.transform, 0);
                TotalDinoSpawn++;
                DinoSpawnList.Add(veloci);
                DinoToBeKilled = 1;//kill 1    
                velicoKill = 1;
                DinoObjectiveType1Text.text = "杀死1个飞龙 <color=red>爆头射击</color>:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 50;
                gameManager.LevelFailedReward = 25;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                CheckForListCompleteFnc();
                break; 
            case 6://kill allosaurus by body shot, kill 2 and 5 min dino spawn
                // Allosaurus get health 100 here. Cap 5 gives 4 of them, at 0, 7, 14 and 21
                // seconds, for 2 kills.
                DinoHealth = 100;
                Levels[2].SetActive(true);
                InvokeRepeating("AllosaurusdinoSpawn", 0, 7);
                DinoToBeKilled = 2;
                MiniMumDinoSpawn = 5;
                allasaurskill = 2;
                DinoObjectiveType1Text.text = "杀死2只异龙 <color=red>身体射击</color>:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 75;
                gameManager.LevelFailedReward = 50;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break; 
            case 7://kill diplo, kill 3 and 5 min dino spawn
                 Levels[2].SetActive(true);
                DinoHealth = 200;
                // Cap 5 gives 4 diplodocus for 3 kills, each with health 200.
                InvokeRepeating("DiploPreyDinoSpawn", 0, 7);
                DinoToBeKilled = 3;
                MiniMumDinoSpawn = 5;
                Diplokill = 3;
                DinoObjectiveType1Text.text = "杀死3只双目恐龙:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 75;
                gameManager.LevelFailedReward = 25;
                raycastfire.IsPreyNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 8://kill compsognathus, min spawn 7
                Levels[3].SetActive(true);
                DinoHealth = 200;
                // Cap 7 gives 6 compsognathus, at 0 to 35 seconds in steps of 7, for 5 kills.
                InvokeRepeating("Compsognathuspreydinospawn", 0, 7);
                DinoToBeKilled = 5;
                MiniMumDinoSpawn = 7;
                CompoKill = 5;
                DinoObjectiveType1Text.text = "杀死5个康索格纳瑟斯:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 75;
                gameManager.LevelFailedReward = 25;
                raycastfire.IsPreyNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 9:// trico head shot only, min spawn 7
                Levels[3].SetActive(true);
               
                DinoHealth = 300;
                // Tricaptordinospawn marks each spawn with ShotTypeToKilled 1; cap 7 gives 6 for 4
                // kills.
                InvokeRepeating("Tricaptordinospawn", 0, 7);
                DinoToBeKilled = 4;
                MiniMumDinoSpawn = 7;
                tricokill = 4;
                DinoObjectiveType1Text.text = "杀死4个魔术师 <color=red>爆头</color>:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 100;
                gameManager.LevelFailedReward = 75;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 10://tyrannosaurus only, min spawn 8
                 Levels[4].SetActive(true);
                DinoHealth = 300; 
                // Cap 8 gives 7 tyrannosaurus for 6 kills. The spawner sets no ShotTypeToKilled,
                // so each keeps its prefab's value.
                InvokeRepeating("Tyrannosaurusdinospawn", 0, 7);
                DinoToBeKilled = 6;
                MiniMumDinoSpawn = 8;
                tyransokill = 6;
                DinoObjectiveType1Text.text = "杀死6只暴龙:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 100;
                gameManager.LevelFailedReward = 75;
                raycastfire.IsPredatorNoShot = true; 
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 11:// stego and velociraptor, min spawn 6
                Levels[4].SetActive(true);
               
                DinoHealth = 300;
                // The two spawners keep separate counters (SFnc and VFnc) but share the cap, so
                // each makes 5 dinosaurs. TotalDinoSpawn counts both, so DinoListIsComplete turns
                // true at the fifth spawn overall, at 14 seconds, before either spawner has
                // finished.
                InvokeRepeating("StegosaurusDinoSpwan", 0, 7);
                InvokeRepeating("Velecaptorsdinospawn", 0, 7); 
                DinoToBeKilled = 6;
                MiniMumDinoSpawn = 6;
                Stegokill = 3;
                velicoKill = 3;
                // In two-target levels the objective sentences go into the upper and lower Type2
                // labels. KillTextSettingMainFnc must pass the counters in the same
                // upper-then-lower order as the sentences written here.
                DinoObjectiveType2UpperText.text = "杀死3只迅猛龙: ";
                DinoObjectiveType2LowerText.text = "杀死3只剑龙: ";
                Type2.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 100;
                gameManager.LevelFailedReward = 75;
                raycastfire.IsPreyNoShot = true;
                raycastfire.IsPredatorNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;//dont shot dinot
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 12:// fly dino and parasaurolophus, min spawn 6
                Levels[5].SetActive(true);
                DinoHealth = 400;
                // Both spawners start at 0 with period 7 and cap 6, giving 5 Quetzalcoatlus at the
                // fly point and 5 parasaurolophus at the prey point.
                InvokeRepeating("QuetzalcoatlusdinoSpawn2", 0, 7);
                InvokeRepeating("ParasusauDinoSpawan2", 0, 7);
                DinoToBeKilled = 6;
                MiniMumDinoSpawn = 6;
                FlyDinoKill = 3;
                Parasokill = 3;
                DinoObjectiveType2UpperText.text = "杀死3个格扎尔卡特: ";
                DinoObjectiveType2LowerText.text = "杀死3只副龙: ";
                Type2.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 110;
                gameManager.LevelFailedReward = 100;
                raycastfire.IsPreyNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = true;
                break;

            //-----------------------------

            case 13:// diplo and spino, min spawn 6
                Levels[6].SetActive(true);
                DinoHealth = 400;
                InvokeRepeating("DiploPreyDinoSpawn2", 0, 7);
                // The spinosaurus schedule starts 2 seconds after the diplodocus one, so the two
                // species alternate (0, 2, 7, 9 seconds and so on) instead of arriving together.
                // Each spawner stops after 5.
                InvokeRepeating("SipnoSaurusdinoSpawn2", 2f, 7);
                DinoToBeKilled = 6;
                MiniMumDinoSpawn = 6;
                Diplokill = 3;
                spinokill = 3;
                DinoObjectiveType2UpperText.text = "杀死3只棘龙<color=red>爆头</color>: ";
                DinoObjectiveType2LowerText.text = "杀死3只双龙 <color=red>肺射弹</color>: ";
                Type2.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 120;
                gameManager.LevelFailedReward = 100;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 14:// allosaurus and compsognathus, min spawn 6
                Levels[5].SetActive(true);
                DinoHealth = 400;    
                // Both spawners run at period 7 with cap 6, 5 each. Allosaurus get
                // ShotTypeToKilled 0 and compsognathus get 2 from their spawner variants.
                InvokeRepeating("AllosaurusdinoSpawn2", 0, 7);
                InvokeRepeating("Compsognathuspreydinospawn2", 0, 7);
                DinoToBeKilled = 8;
                MiniMumDinoSpawn = 6;
                allasaurskill = 4;
                CompoKill = 4;
                DinoObjectiveType2UpperText.text = "杀死4只异龙: ";
                DinoObjectiveType2LowerText.text = "杀死4个康索格纳瑟斯 <color=red>身体射击</color>: ";
                Type2.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 130;
                gameManager.LevelFailedReward = 100;
                raycastfire.IsPreyNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;//dont shot dino
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 15:// trico and tyronasaur only direct
                Levels[6].SetActive(true);
                DinoHealth = 500;
                // The periods differ: Tricaptordinospawn2 runs every 4 seconds, and
                // Tyrannosaurusdinospawn every 8 seconds from 2 seconds on. With cap 8 each makes
                // 7, so the trico spawns end at 24 seconds while the tyrannosaurus spawns run
                // until 50.
                InvokeRepeating("Tricaptordinospawn2", 0, 4);
                InvokeRepeating("Tyrannosaurusdinospawn", 2f, 8);
                DinoToBeKilled = 10;
                MiniMumDinoSpawn = 8;
                tyransokill = 5;
                tricokill = 5;
                DinoObjectiveType2UpperText.text = "杀死5个魔术师: ";
                DinoObjectiveType2LowerText.text = "杀死5只暴龙: ";
                Type2.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 140;
                gameManager.LevelFailedReward = 100;
                raycastfire.IsPredatorNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 16:// stego, velociraptors without limit, min spawn 12
                Levels[7].SetActive(true);
                DinoHealth = 500;
                // Only stegosaurus count here, and the counted spawner makes 11 of them (cap 12).
                // VelecaptorsdinospawnNoLimit adds a velociraptor every 15 seconds from 5 seconds
                // on, never cancels itself, and touches neither the list, the counters nor the
                // indicators.
                InvokeRepeating("StegosaurusDinoSpwan", 0, 7);
                InvokeRepeating("VelecaptorsdinospawnNoLimit", 5f, 15f);
                DinoToBeKilled =10;
                MiniMumDinoSpawn  =12;
                Stegokill = 10;
                DinoObjectiveType1Text.text = "杀死10只剑龙:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 150;
                gameManager.LevelFailedReward = 100;
                raycastfire.IsPreyNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 17:// spino head shot, fly dinos without limit, min spawn 10
 
                Levels[7].SetActive(true);
                DinoHealth = 500;
                // SipnoSaurusdinoSpawn2 gives 9 head-shot-marked spinosaurus (cap 10) for 8 kills,
                // alongside unlimited Quetzalcoatlus every 25 seconds from 5 seconds on.
                InvokeRepeating("SipnoSaurusdinoSpawn2", 0, 7);
                InvokeRepeating("QuetzalcoatlusdinoSpawnwitjoutlimit", 5f, 25f);
           
                DinoToBeKilled = 8;
                MiniMumDinoSpawn = 10;
                spinokill = 8;
                DinoObjectiveType1Text.text = "用刀杀死8条棘龙<color=red>爆头</color>:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 160;
                gameManager.LevelFailedReward = 110;
 
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 18:// tyrannosaurus and fly dino
                Levels[8].SetActive(true);
                DinoHealth = 600;
                InvokeRepeating("Tyrannosaurusdinospawn", 0, 7);
                // The tyrannosaurus and fly spawners share cap 8 but run at periods 7 and 10, so
                // they make 7 each at different rates.
                InvokeRepeating("QuetzalcoatlusdinoSpawn2", 0, 10);
              
                DinoToBeKilled = 10;
                MiniMumDinoSpawn = 8;
                tyransokill = 5;
                FlyDinoKill = 5;
                DinoObjectiveType2UpperText.text = "杀死5只暴龙: ";
                DinoObjectiveType2LowerText.text = "杀死5个格扎尔卡特: ";
                Type2.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 170;
                gameManager.LevelFailedReward = 110;
                raycastfire.IsPredatorNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = true;
                break;
            case 19:// trico body shot, fly dinos without limit
                Levels[8].SetActive(true);
                DinoHealth = 600;
                // Tricaptordinospawn3 gives 9 body-shot-marked tricos (cap 10) for 8 kills. The
                // unlimited fly spawner here repeats every 15 seconds rather than the 25 used in
                // level 17.
                InvokeRepeating("Tricaptordinospawn3", 0, 7);
                InvokeRepeating("QuetzalcoatlusdinoSpawnwitjoutlimit", 5f, 15f);
                DinoToBeKilled = 8;
                MiniMumDinoSpawn = 10;
                tricokill = 8;
                DinoObjectiveType1Text.text = "用Triceraptor杀死8 <color=red>身体射击</color>:";
                Type1.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 180;
                gameManager.LevelFailedReward = 120;
                GameManager.myinstance.IsPreyDinoObjective = false;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break; 
            case 20:// velociraptor, allosaurus and diplo
                Levels[9].SetActive(true);
                DinoHealth = 700;
                // The three spawners start at 0, 2 and 4 seconds with periods 7, 10 and 12, and
                // each makes 6 (cap 7). DinoListIsComplete turns true when TotalDinoSpawn reaches
                // 6 across all three.
                InvokeRepeating("Velecaptorsdinospawn", 0, 7);
                InvokeRepeating("AllosaurusdinoSpawn2", 2f, 10);
                InvokeRepeating("DiploPreyDinoSpawn", 4f, 12);
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                raycastfire.IsPreyNoShot = true;
                raycastfire.IsPredatorNoShot = true;
                DinoToBeKilled = 12;
                MiniMumDinoSpawn = 7;
                velicoKill = 4;
                allasaurskill = 4;
                Diplokill = 4;
                DinoObjectiveType3UpperText.text = "杀死4个韦利卡: ";
                DinoObjectiveType3MiddleText.text = "杀死4只异龙: ";
                DinoObjectiveType3LowerText.text = "杀死4只双目恐龙: ";
                Type3.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 190;
                gameManager.LevelFailedReward = 120;
                break;
            case 21:// stego, spino and fly dino
                Levels[10].SetActive(true);
                DinoHealth = 700;
                
                // The stegosaurus variant used here comes from Prey[5] with ShotTypeToKilled 5.
                // Spinosaurus and Quetzalcoatlus follow at 2 and 4 seconds with longer periods of
                // 15 and 25.
                InvokeRepeating("StegosaurusDinoSpwan2", 0, 7);
                InvokeRepeating("SipnoSaurusdinoSpawn2", 2f, 15);
                InvokeRepeating("QuetzalcoatlusdinoSpawn2", 4f, 25);
                DinoToBeKilled = 12;
                MiniMumDinoSpawn = 7;
                Stegokill = 4;
                spinokill = 4;
                FlyDinoKill = 4;
                DinoObjectiveType3UpperText.text = "杀死4条剑龙<color=red>肺射弹</color>: ";
                DinoObjectiveType3MiddleText.text = "杀死4只食龙 <color=red>爆头</color>: ";
                DinoObjectiveType3LowerText.text = "杀死4个格扎尔卡特: ";
                Type3.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 200;
                gameManager.LevelFailedReward = 120;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = true;
                break;

            case 22:// trico, tyrannosaurus and fly dino
                Levels[9].SetActive(true);
                DinoHealth = 800;
                // Same staggering pattern as level 20: start offsets 0, 2 and 4 seconds, periods
                // 7, 10 and 12, cap 7 per spawner.
                InvokeRepeating("Tricaptordinospawn2", 0, 7);
                InvokeRepeating("Tyrannosaurusdinospawn", 2f, 10);
                InvokeRepeating("QuetzalcoatlusdinoSpawn2", 4f, 12);
                DinoToBeKilled = 12;
                MiniMumDinoSpawn = 7;
                tricokill = 4;
                tyransokill = 4;
                FlyDinoKill = 4;
                DinoObjectiveType3UpperText.text = "杀死4个魔术师: ";
                DinoObjectiveType3MiddleText.text = "杀死4只暴龙: ";
                DinoObjectiveType3LowerText.text = "杀死4个格扎尔卡特: ";
                Type3.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 210;
                gameManager.LevelFailedReward = 120;
                raycastfire.IsPreyNoShot = true;
                raycastfire.IsPredatorNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = true;
                break;
            case 23:// diplo, parasaurolophus and compsognathus
                Levels[10].SetActive(true);
                DinoHealth = 800;
                // Three prey spawners with offsets 0, 2 and 4 seconds and cap 7. Each species
                // needs 4 kills out of 6 spawned.
                InvokeRepeating("DiploPreyDinoSpawn",0, 7);
                InvokeRepeating("ParasusauDinoSpawan2", 2f, 10);
                InvokeRepeating("Compsognathuspreydinospawn", 4f, 12);
                DinoToBeKilled = 12;
                MiniMumDinoSpawn = 7;
                Diplokill = 4;
                Parasokill = 4;
                CompoKill = 4;
                DinoObjectiveType3UpperText.text = "杀死4只双目恐龙: ";
                DinoObjectiveType3MiddleText.text = "杀死4只副龙: ";
                DinoObjectiveType3LowerText.text = "杀死4个康索格纳瑟斯: ";
                Type3.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 220;
                gameManager.LevelFailedReward = 130;
                raycastfire.IsPreyNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = false;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            //-----------------
            case 24:// stego, spino, velociraptor, compsognathus and allosaurus
                Levels[11].SetActive(true);
                DinoHealth = 900;
                // Five spawners with start offsets 0 to 8 seconds and periods 7 to 16, each capped
                // at 5 by MiniMumDinoSpawn 6. Merged, the first five spawns land at 0, 2, 4, 6 and
                // 7 seconds, so DinoListIsComplete is already true at 7 seconds (5 + 1 >= 6) while
                // four spawners still run.
                InvokeRepeating("StegosaurusDinoSpwan", 0, 7);
                InvokeRepeating("SipnoSaurusdinoSpawn3", 2f, 10);
                InvokeRepeating("Velecaptorsdinospawn", 4f, 12);
                InvokeRepeating("Compsognathuspreydinospawn", 6f, 14);
                InvokeRepeating("AllosaurusdinoSpawn2", 8f, 16);
                DinoToBeKilled = 15;
                MiniMumDinoSpawn = 6;
                Stegokill = 3;
                spinokill = 3;
                velicoKill = 3;
                CompoKill = 3;
                allasaurskill = 3;
                DinoObjectiveType5Text1.text = "杀死3只剑龙: ";
                DinoObjectiveType5Text2.text = "杀死3条龙: ";
                DinoObjectiveType5Text3.text = "杀死3只迅猛龙: ";
                DinoObjectiveType5Text4.text = "杀死3个康索格纳瑟斯: ";
                DinoObjectiveType5Text5.text = "杀死3只异龙: ";
                Type5.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 230;
                gameManager.LevelFailedReward = 130;
                raycastfire.IsPreyNoShot = true;
                raycastfire.IsPredatorNoShot = true;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = false;
                break;
            case 25:// parasaurolophus, diplo, trico, tyrannosaurus and fly dino

                Levels[11].SetActive(true);
                DinoHealth = 900;
                // Five spawners, each capped at 4 by MiniMumDinoSpawn 5, with offsets 0 to 8
                // seconds and periods 12 to 20. Each species needs 2 kills, so DinoToBeKilled is
                // 10.
                InvokeRepeating("ParasusauDinoSpawan3", 0, 12);
                InvokeRepeating("DiploPreyDinoSpawn2", 2f, 14);
                InvokeRepeating("Tricaptordinospawn", 4f, 16);
                InvokeRepeating("Tyrannosaurusdinospawn2", 6f, 18);
                InvokeRepeating("QuetzalcoatlusdinoSpawn2", 8f, 20);
                DinoToBeKilled = 10;
                MiniMumDinoSpawn = 5;
                Parasokill = 2;
                Diplokill = 2;
                tricokill = 2;
                tyransokill = 2;
                FlyDinoKill = 2;
                DinoObjectiveType5Text1.text = "杀死2只副龙<color=red>肺射弹</color>: ";
                DinoObjectiveType5Text2.text = "杀死2个双龙 <color=red>肺射弹</color>: ";
                DinoObjectiveType5Text3.text = "杀死2个魔术师 <color=red>爆头</color>: ";
                DinoObjectiveType5Text4.text = "杀死2只暴龙 <color=red>爆头</color>: ";
                DinoObjectiveType5Text5.text = "杀死2个格扎尔卡特: ";
                Type5.SetActive(true);
                KillTextSettingMainFnc();
                gameManager.Timer = 150;
                gameManager.LevelPassedReward = 240;
                gameManager.LevelFailedReward = 130;
                GameManager.myinstance.IsPreyDinoObjective = true;
                GameManager.myinstance.IspredatorDinoObjective = true;
                GameManager.myinstance.IsFlyDinoObjective = true;
                break;     
        }
    }


    /// <summary>
    /// Rebuilds all objective counts from the current kill fields. It is public and recomputes from
    /// scratch, so it can be called again whenever those fields change.
    /// </summary>
    public void KillTextSettingMainFnc()
    {
        int LevelNum;
        // The level is read again from the same PlayerPrefs key Start used, so the slot mapping
        // below always matches the level Start built.
        LevelNum = PlayerPrefs.GetInt("Level");
        switch (LevelNum)
        {
            case 1:
                // Single-target levels pass their species counter first and zeros for the unused
                // slots. Only the first argument reaches the Type1 panel anyway.
                KillTextSettingFnc(Stegokill, 0, 0, 0, 0);
                break;
            case 2:
                KillTextSettingFnc(Parasokill, 0, 0, 0, 0);
                break;
            case 3:
                KillTextSettingFnc(FlyDinoKill, 0, 0, 0, 0);
                break;
            case 4:
                KillTextSettingFnc(spinokill, 0, 0, 0, 0);
                break;
            case 5:
                KillTextSettingFnc(velicoKill, 0, 0, 0, 0);
                break;
            case 6:
                KillTextSettingFnc(allasaurskill, 0, 0, 0, 0);
               break;
            case 7:
                KillTextSettingFnc(Diplokill, 0, 0, 0, 0);
                break;
            case 8:
                KillTextSettingFnc(CompoKill, 0, 0, 0, 0);
                break;
            case 9:
                KillTextSettingFnc(tricokill, 0, 0, 0, 0);
                break;
            case 10:
                KillTextSettingFnc(tyransokill, 0, 0, 0, 0);
                break;
            case 11:
                // For two-target levels the first argument feeds the upper slot and the second the
                // lower one. Swapping them would show each count next to the other species'
                // sentence.
                KillTextSettingFnc(velicoKill, Stegokill, 0, 0, 0);
                break;
            case 12:
                KillTextSettingFnc(FlyDinoKill, Parasokill, 0, 0, 0);
                break;
            case 13:
                KillTextSettingFnc(spinokill, Diplokill, 0, 0, 0);
                break;
            case 14:
                KillTextSettingFnc(allasaurskill, CompoKill, 0, 0, 0);
                break;
            case 15:
                KillTextSettingFnc(tricokill, tyransokill, 0, 0, 0);
                break;
            case 16:
                KillTextSettingFnc(Stegokill, 0, 0, 0, 0);
                break;
            case 17:
                KillTextSettingFnc(spinokill, 0, 0, 0, 0);
                break;
            case 18:
                KillTextSettingFnc(tyransokill, FlyDinoKill, 0, 0, 0);
                break;
            case 19:
                KillTextSettingFnc(tricokill, 0, 0, 0, 0);
                break;
            case 20:
                // Three-slot levels map their arguments in order to the upper, middle and lower
                // Type3 labels, matching the sentence order Start wrote.
                KillTextSettingFnc(velicoKill, allasaurskill, Diplokill, 0, 0);
                break;
            case 21:
                KillTextSettingFnc(Stegokill, spinokill, FlyDinoKill, 0, 0);
                break;
            case 22:
                KillTextSettingFnc(tricokill, tyransokill, FlyDinoKill, 0, 0);
                break;
            case 23:
                KillTextSettingFnc(Diplokill, Parasokill, CompoKill, 0, 0);
                break;
            case 24:
                // Five-slot levels map their arguments to Type5 labels 1 to 5 in the same order as
                // Start's sentences for those labels.
                KillTextSettingFnc(Stegokill, spinokill, velicoKill, CompoKill, allasaurskill);
                break;
            case 25:
                KillTextSettingFnc(Parasokill, Diplokill, tricokill, tyransokill, FlyDinoKill);
                break;
        }
    }
    /// <summary>
    /// Writes the given counts into the labels of whichever objective panel is active, using only
    /// as many arguments as that panel has slots and ignoring the rest. A count of 0 hides that
    /// number and shows its tick image. Nothing here reverses that swap, so a slot stays ticked
    /// even if its counter later rises.
    /// </summary>
    private void KillTextSettingFnc(int Dino1, int Dino2, int Dino3, int Dino4, int Dino5)
    {
        // activeInHierarchy is false whenever a parent object is inactive, so a panel's parents
        // must be active for its labels to be written.
        if(Type1.activeInHierarchy)
        {
            KillDinoObjectiveType1Text.text = Dino1.ToString();
            if(Dino1==0)
            {
                KillDinoObjectiveType1Text.gameObject.SetActive(false);
                Type1OkImage.SetActive(true);
            }
        }
        else if(Type2.activeInHierarchy){
            KILLDinoObjectiveType2UpperText.text = Dino1.ToString();
            KILLDinoObjectiveType2LowerText.text = Dino2.ToString();
            if (Dino1 == 0)
            {
                KILLDinoObjectiveType2UpperText.gameObject.SetActive(false);
                Type2OkUpperImage.SetActive(true);
            }
            if(Dino2==0)
             {
                 KILLDinoObjectiveType2LowerText.gameObject.SetActive(false);
                 Type2OkLowerImage.SetActive(true);
             }
        }
        else if (Type3.activeInHierarchy)
        {
            KILLDinoObjectiveType3UpperText.text = Dino1.ToString();
            KILLDinoObjectiveType3MiddleText.text = Dino2.ToString();
            KILLDinoObjectiveType3LowerText.text = Dino3.ToString();
            if (Dino1 == 0)
            {
                KILLDinoObjectiveType3UpperText.gameObject.SetActive(false);
                Type3UpperOkImage.SetActive(true);
            }
            if (Dino2 == 0)
            {
                KILLDinoObjectiveType3MiddleText.gameObject.SetActive(false);
                Type3MiddleOkImage.SetActive(true);
            }
            if (Dino3 == 0)
            {
                KILLDinoObjectiveType3LowerText.gameObject.SetActive(false);
                Type3LowerOkImage.SetActive(true);
            }
        }

        else if (Type5.activeInHierarchy)
        {
            KILLDinoObjectiveType5Text1.text = Dino1.ToString();
            KILLDinoObjectiveType5Text2.text = Dino2.ToString();
            KILLDinoObjectiveType5Text3.text = Dino3.ToString();
            KILLDinoObjectiveType5Text4.text = Dino4.ToString();
            KILLDinoObjectiveType5Text5.text = Dino5.ToString();
            if (Dino1 == 0)
            {
                KILLDinoObjectiveType5Text1.gameObject.SetActive(false);
                Type5OkImage1.SetActive(true);
            }
            if (Dino2 == 0)
            {
                KILLDinoObjectiveType5Text2.gameObject.SetActive(false);
                Type5OkImage2.SetActive(true);
            }
            if (Dino3 == 0)
            {
                KILLDinoObjectiveType5Text3.gameObject.SetActive(false);
                Type5OkImage3.SetActive(true);
            }
            if (Dino4 == 0)
            {
                KILLDinoObjectiveType5Text4.gameObject.SetActive(false);
                Type5OkImage4.SetActive(true);
            }
            if (Dino5 == 0)
            {
                KILLDinoObjectiveType5Text5.gameObject.SetActive(false);
                Type5OkImage5.SetActive(true);
            }
        }
    }
    private void Update()
    {
    }

    /// <summary>
    /// DFnc counts calls to both diplodocus spawners. Because it is bumped before the cap test, the
    /// call that reaches the cap spawns nothing and only cancels.
    /// </summary>
    int DFnc;
    /// <summary>
    /// Spawns a walking diplodocus from Prey[1] with a random movement type and the level's health,
    /// then registers it with the indicator, the list and the total before refreshing the
    /// completion flag. Levels 7, 20 and 23 schedule it.
    /// </summary>
    public void DiploPreyDinoSpawn()
    {
        DFnc++;
        if (DFnc < MiniMumDinoSpawn) {
            GameObject diplo = Instantiate(Prey[1], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            // Random.Range with int arguments excludes the upper bound, so this yields only 1 or
            // 2.
            diplo.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            diplo.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(diplo.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(diplo);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("DiploPreyDinoSpawn");}
    }
    /// <summary>
    /// Same flow as DiploPreyDinoSpawn, but it uses Prey[4] and sets ShotTypeToKilled 5. Levels 13
    /// and 25 schedule it.
    /// </summary>
    public void DiploPreyDinoSpawn2()//useable
    {
        DFnc++;
        if (DFnc < MiniMumDinoSpawn)
        {
            GameObject diplo = Instantiate(Prey[4], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            diplo.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            diplo.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            diplo.GetComponent<WalkingDinoScript>().ShotTypeToKilled = 5;
            OffScreenIndicator.AddIndicator(diplo.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(diplo);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("DiploPreyDinoSpawn2"); }
    }

    /// <summary>
    /// CFnc is shared by both compsognathus spawners, so together they never exceed
    /// MiniMumDinoSpawn - 1 spawns.
    /// </summary>
    int CFnc;

    /// <summary>
    /// Walking compsognathus from Prey[2] that keeps the prefab's ShotTypeToKilled. Levels 8, 23
    /// and 24 schedule it.
    /// </summary>
    public void Compsognathuspreydinospawn()
    {
        CFnc++;
        if (CFnc < MiniMumDinoSpawn) {
            GameObject comp = Instantiate(Prey[2], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            comp.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            comp.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(comp.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(comp);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("Compsognathuspreydinospawn");}
    }
    /// <summary>
    /// Same prefab as Compsognathuspreydinospawn but marked with ShotTypeToKilled 2. Level 14
    /// schedules it.
    /// </summary>
    public void Compsognathuspreydinospawn2()//useable
    {
        CFnc++;
        if (CFnc < MiniMumDinoSpawn)
        {
            GameObject comp = Instantiate(Prey[2], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            comp.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            comp.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            comp.GetComponent<WalkingDinoScript>().ShotTypeToKilled = 2;
            OffScreenIndicator.AddIndicator(comp.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(comp);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("Compsognathuspreydinospawn2"); }
    }

    /// <summary>
    /// SFnc is shared by both stegosaurus spawners.
    /// </summary>
    int SFnc;
    /// <summary>
    /// Walking stegosaurus from Prey[0], the same prefab level 1 places as a stationary dinosaur.
    /// Levels 11, 16 and 24 schedule it.
    /// </summary>
    public void StegosaurusDinoSpwan()
    {
        SFnc++;
        if (SFnc < MiniMumDinoSpawn)
        {
            GameObject stego = Instantiate(Prey[0], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            // The prefab carries both StillDinoScript and WalkingDinoScript. The still one is
            // removed and the walking one enabled so the spawned stegosaurus moves; Destroy takes
            // effect at the end of the frame.
            Destroy(stego.GetComponent<StillDinoScript>());
            stego.GetComponent<WalkingDinoScript>().enabled = true;
            stego.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            stego.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(stego.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(stego);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("StegosaurusDinoSpwan");}
    }
    /// <summary>
    /// Stegosaurus variant from Prey[5], marked with ShotTypeToKilled 5, with the same
    /// still-to-walking swap. Level 21 schedules it.
    /// </summary>
    public void StegosaurusDinoSpwan2()//useable
    {
        SFnc++;
        if (SFnc < MiniMumDinoSpawn)
        {
            GameObject stego = Instantiate(Prey[5], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            Destroy(stego.GetComponent<StillDinoScript>());
            stego.GetComponent<WalkingDinoScript>().enabled = true;
            stego.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            stego.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            stego.GetComponent<WalkingDinoScript>().ShotTypeToKilled = 5;
            OffScreenIndicator.AddIndicator(stego.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(stego);
            CheckForListCompleteFnc();
        }
    }

    /// <summary>
    /// PFnc is shared by all three parasaurolophus spawners.
    /// </summary>
    int PFnc;
    /// <summary>
    /// Parasaurolophus from Prey[3] at ParasauroSpawnPoint, always given movement type 1. Only
    /// level 2 schedules it.
    /// </summary>
    public void ParasusauDinoSpawan()
    {
        PFnc++;
        if (PFnc < MiniMumDinoSpawn)
        {
            GameObject Paraso = Instantiate(Prey[3], ParasauroSpawnPoint.transform.position, ParasauroSpawnPoint.transform.rotation);
            Paraso.GetComponent<WalkingDinoScript>().MyType = 1; //straight 
            Paraso.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Paraso.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Paraso);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("ParasusauDinoSpawan");}
    }
    /// <summary>
    /// Parasaurolophus from the prey spawn point with a random movement type of 1 or 2. Levels 12
    /// and 23 schedule it.
    /// </summary>
    public void ParasusauDinoSpawan2()//useable
    {
        PFnc++;
        if (PFnc < MiniMumDinoSpawn)
        {
            GameObject Paraso = Instantiate(Prey[3], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            Paraso.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Paraso.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Paraso.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Paraso);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("ParasusauDinoSpawan2");}
    }
    /// <summary>
    /// This requires ShotTypeToKilled = 5.
    /// </summary>
    public void ParasusauDinoSpawan3()//useable
    {
        // Level 25 schedules this every 12 seconds with cap 5, giving 4 parasaurolophus at 0, 12,
        // 24 and 36 seconds.
        PFnc++;
        if (PFnc < MiniMumDinoSpawn)
        {
            GameObject Paraso = Instantiate(Prey[3], PreyDinoSpawnPoint.transform.position, PreyDinoSpawnPoint.transform.rotation);
            Paraso.GetComponent<WalkingDinoScript>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Paraso.GetComponent<WalkingDinoScript>().Health = DinoHealth;
            Paraso.GetComponent<WalkingDinoScript>().ShotTypeToKilled = 5;
            OffScreenIndicator.AddIndicator(Paraso.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Paraso);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("ParasusauDinoSpawan3");}
    }

    /// <summary>
    /// SiFnc is shared by the three spinosaurus spawners.
    /// </summary>
    int SiFnc;
    /// <summary>
    /// Spinosaurus from Predator[0] with a fixed movement type of 1 and ShotTypeToKilled 2. Level 4
    /// schedules it.
    /// </summary>
    public void SipnoSaurusdinoSpawn()
    {
        SiFnc++;
        if (SiFnc < MiniMumDinoSpawn)
        {
            GameObject Zipsanidino = Instantiate(Predator[0], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Zipsanidino.GetComponent<PredatorDinoScript>().typeno = 1;// select 1 for straight movement and 2 for zigzag movement
            Zipsanidino.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Zipsanidino.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 2;//kill by body shot
            OffScreenIndicator.AddIndicator(Zipsanidino.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Zipsanidino);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("SipnoSaurusdinoSpawn");}
    }

    /// <summary>
    /// Spinosaurus from Predator[9] marked with ShotTypeToKilled 1. Levels 13, 17 and 21 schedule
    /// it.
    /// </summary>
    public void SipnoSaurusdinoSpawn2()
    {
        SiFnc++;
        if (SiFnc < MiniMumDinoSpawn)
        {
            GameObject Zipsanidino = Instantiate(Predator[9], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Zipsanidino.GetComponent<PredatorDinoScript>().typeno = 1;// select 1 for straight movement and 2 for zigzag movement
            Zipsanidino.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Zipsanidino.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 1;//kill by head shot
            OffScreenIndicator.AddIndicator(Zipsanidino.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Zipsanidino);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("SipnoSaurusdinoSpawn2"); }
    }
    /// <summary>
    /// Same prefab as SipnoSaurusdinoSpawn2 but sets no ShotTypeToKilled, so each spawn keeps the
    /// prefab's value. Level 24 schedules it.
    /// </summary>
    public void SipnoSaurusdinoSpawn3()
    {
        SiFnc++;
        if (SiFnc < MiniMumDinoSpawn)
        {
            GameObject Zipsanidino = Instantiate(Predator[9], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Zipsanidino.GetComponent<PredatorDinoScript>().typeno = 1;// select 1 for straight movement and 2 for zigzag movement
            Zipsanidino.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Zipsanidino.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Zipsanidino);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("SipnoSaurusdinoSpawn3"); }
    }

    /// <summary>
    /// AFnc is shared by both allosaurus spawners.
    /// </summary>
    int AFnc;
    /// <summary>
    /// Allosaurus from Predator[1] marked with ShotTypeToKilled 2. Level 6 schedules it.
    /// </summary>
    public void AllosaurusdinoSpawn()
    {
        AFnc++;
        if (AFnc < MiniMumDinoSpawn)
        {
            GameObject Allasaur = Instantiate(Predator[1], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Allasaur.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Allasaur.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Allasaur.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 2;//kill by body shot
            OffScreenIndicator.AddIndicator(Allasaur.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Allasaur);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("AllosaurusdinoSpawn");}
    }

    /// <summary>
    /// Same prefab as AllosaurusdinoSpawn but marked with ShotTypeToKilled 0. Levels 14, 20 and 24
    /// schedule it.
    /// </summary>
    public void AllosaurusdinoSpawn2()
    {
        AFnc++;
        if (AFnc < MiniMumDinoSpawn)
        {
            GameObject Allasaur = Instantiate(Predator[1], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Allasaur.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Allasaur.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Allasaur.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 0;
            OffScreenIndicator.AddIndicator(Allasaur.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Allasaur);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("AllosaurusdinoSpawn2"); }
    }


    /// <summary>
    /// QFnc is shared by both counted Quetzalcoatlus spawners; the unlimited one never reads it.
    /// </summary>
    int QFnc;
    /// <summary>
    /// Flying dinosaur from Predator[2] at FlyDinoSpawnPoint with its speed set to 6. Level 3
    /// schedules it.
    /// </summary>
    public void QuetzalcoatlusdinoSpawn()
    {
        QFnc++;
        if (QFnc < MiniMumDinoSpawn)
        {
            GameObject Quezatsa = Instantiate(Predator[2], FlyDinoSpawnPoint.transform.position, FlyDinoSpawnPoint.transform.rotation);
            Quezatsa.GetComponent<FlyDino>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            OffScreenIndicator.AddIndicator(Quezatsa.transform, 0);
            Quezatsa.GetComponent<FlyDino>().Health = DinoHealth;
            Quezatsa.GetComponent<FlyDino>().speed = 6;
            TotalDinoSpawn++;
            DinoSpawnList.Add(Quezatsa);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("QuetzalcoatlusdinoSpawn");}
    }

    /// <summary>
    /// Same prefab as QuetzalcoatlusdinoSpawn, but it leaves the speed at the prefab's value.
    /// Levels 12, 18, 21, 22 and 25 schedule it.
    /// </summary>
    public void QuetzalcoatlusdinoSpawn2()//useable
    {
        QFnc++;
        if (QFnc < MiniMumDinoSpawn)
        {
            GameObject Quezatsa = Instantiate(Predator[2], FlyDinoSpawnPoint.transform.position, FlyDinoSpawnPoint.transform.rotation);
            Quezatsa.GetComponent<FlyDino>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Quezatsa.GetComponent<FlyDino>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Quezatsa.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Quezatsa);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("QuetzalcoatlusdinoSpawn2"); }
    }
    /// <summary>
    /// Spawns a flying dinosaur from Predator[6] on every call, with no cap, counter, list entry or
    /// indicator, and never cancels itself. Levels 17 and 19 schedule it.
    /// </summary>
    public void QuetzalcoatlusdinoSpawnwitjoutlimit()
    {
        GameObject Quezatsa = Instantiate(Predator[6], FlyDinoSpawnPoint.transform.position, FlyDinoSpawnPoint.transform.rotation);
        Quezatsa.GetComponent<FlyDino>().Health = DinoHealth;
        Quezatsa.GetComponent<FlyDino>().MyType = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
    }
    /// <summary>
    /// TFnc is shared by the three trico spawners.
    /// </summary>
    int TFnc;
    /// <summary>
    /// Trico from Predator[8] marked with ShotTypeToKilled 1. Levels 9 and 25 schedule it.
    /// </summary>
    public void Tricaptordinospawn()
    {
        TFnc++;
        if (TFnc < MiniMumDinoSpawn)
        {
            GameObject Tric = Instantiate(Predator[8], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Tric.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Tric.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Tric.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 1;//kill by head shot
            OffScreenIndicator.AddIndicator(Tric.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Tric);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("Tricaptordinospawn");}
    }

    /// <summary>
    /// Trico from Predator[3] that keeps the prefab's ShotTypeToKilled. Levels 15 and 22 schedule
    /// it.
    /// </summary>
    public void Tricaptordinospawn2()//useable
    {
        TFnc++;
        if (TFnc < MiniMumDinoSpawn)
        {
            GameObject Tric = Instantiate(Predator[3], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Tric.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Tric.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Tric.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Tric);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("Tricaptordinospawn2"); }
    }
    /// <summary>
    /// Same prefab as Tricaptordinospawn2 but marked with ShotTypeToKilled 2. Level 19 schedules
    /// it.
    /// </summary>
    public void Tricaptordinospawn3()//useable
    {
        TFnc++;
        if (TFnc < MiniMumDinoSpawn)
        {
            GameObject Tric = Instantiate(Predator[3], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Tric.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Tric.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Tric.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 2;//kill by body shot
            OffScreenIndicator.AddIndicator(Tric.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Tric);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("Tricaptordinospawn3"); }
    }
  
    /// <summary>
    /// tfnc is a separate counter from TFnc, since C# names are case-sensitive; it is shared by the
    /// two tyrannosaurus spawners.
    /// </summary>
    int tfnc;
    /// <summary>
    /// Tyrannosaurus from Predator[4] that keeps the prefab's ShotTypeToKilled. Levels 10, 15, 18
    /// and 22 schedule it.
    /// </summary>
    public void Tyrannosaurusdinospawn()
    {
        tfnc++;
        if (tfnc < MiniMumDinoSpawn)
        {
            GameObject Trasa = Instantiate(Predator[4], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Trasa.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Trasa.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Trasa.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Trasa);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("Tyrannosaurusdinospawn");}
    }

    /// <summary>
    /// Same prefab as Tyrannosaurusdinospawn but marked with ShotTypeToKilled 1. Level 25 schedules
    /// it.
    /// </summary>
    public void Tyrannosaurusdinospawn2()//useable
    {
        tfnc++;
        if (tfnc < MiniMumDinoSpawn)
        {
            GameObject Trasa = Instantiate(Predator[4], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Trasa.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Trasa.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Trasa.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 1;// head shot
           
            OffScreenIndicator.AddIndicator(Trasa.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Trasa);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("Tyrannosaurusdinospawn2"); }
    }
    /// <summary>
    /// VFnc is shared by both counted velociraptor spawners.
    /// </summary>
    int VFnc;
    /// <summary>
    /// Velociraptor from Predator[5] that keeps the prefab's ShotTypeToKilled. Levels 11, 20 and 24
    /// schedule it.
    /// </summary>
    public void Velecaptorsdinospawn()
    {
        VFnc++;
        if (VFnc < MiniMumDinoSpawn)
        {
            GameObject Veloci = Instantiate(Predator[5], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Veloci.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Veloci.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            OffScreenIndicator.AddIndicator(Veloci.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Veloci);
            CheckForListCompleteFnc();
        }
        else{CancelInvoke("Velecaptorsdinospawn");}
    }

    /// <summary>
    /// Velociraptor from Predator[7] marked with ShotTypeToKilled 1; it shares VFnc and the cap
    /// with Velecaptorsdinospawn.
    /// </summary>
    public void Velecaptorsdinospawn2()//use able   head shot
    {
        VFnc++;
        if (VFnc < MiniMumDinoSpawn)
        {
            GameObject Veloci = Instantiate(Predator[7], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
            Veloci.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
            Veloci.GetComponent<PredatorDinoScript>().Health = DinoHealth;
            Veloci.GetComponent<PredatorDinoScript>().ShotTypeToKilled = 1;
           
            OffScreenIndicator.AddIndicator(Veloci.transform, 0);
            TotalDinoSpawn++;
            DinoSpawnList.Add(Veloci);
            CheckForListCompleteFnc();
        }
        else { CancelInvoke("Velecaptorsdinospawn2"); }
    }

    /// <summary>
    /// Spawns a velociraptor from Predator[5] on every call, with no cap, counter, list entry or
    /// indicator, and never cancels itself. Level 16 schedules it.
    /// </summary>
    public void VelecaptorsdinospawnNoLimit()
    {
        GameObject Veloci = Instantiate(Predator[5], PredatorSpawnPoint.transform.position, PredatorSpawnPoint.transform.rotation);
        Veloci.GetComponent<PredatorDinoScript>().typeno = Random.Range(1, 3);// select 1 for straight movement and 2 for zigzag movement
        Veloci.GetComponent<PredatorDinoScript>().Health = DinoHealth;
    }

    /// <summary>
    /// Recomputes DinoListIsComplete after each counted spawn. TotalDinoSpawn only grows during a
    /// level, so once the flag is true it stays true.
    /// </summary>
    private void CheckForListCompleteFnc()
    {
        // Each counted spawner makes at most MiniMumDinoSpawn - 1 dinosaurs, so in a
        // single-spawner level TotalDinoSpawn stops one short of the cap. The added 1 lets the
        // flag turn true on the last spawn (level 7: 4 + 1 >= 5).
        if (TotalDinoSpawn+1 >= MiniMumDinoSpawn)//+"1" is very import dont deduct   
        {
            DinoListIsComplete = true;
        }
        else{ DinoListIsComplete = false;}
    }
    /// <summary>
    /// Fails the level only when DinoSpawnList is empty, the game is not already over, the kill
    /// count differs from DinoToBeKilled, and the planned spawns are done. GameOver is set at once,
    /// before the 2-second delay, so repeated calls during that delay do not schedule LevelFailed
    /// again.
    /// </summary>
    public void CheckGameIsFailed()
    {
        if (DinoSpawnList.Count == 0 && !gameManager.GameOver && GameManager.DinoKilled!=DinoToBeKilled && DinoListIsComplete)
        {
            Invoke("LevelFailed", 2f);
            gameManager.GameOver = true;
        }
    }
    /// <summary>
    /// Reached only through Invoke by name from CheckGameIsFailed, so renaming it would stop the
    /// failure from being reported.
    /// </summary>
    void LevelFailed()
    {
        gameManager.LevelFailed();
    }
}
