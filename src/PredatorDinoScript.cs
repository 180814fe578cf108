/*
 * Drives a moving predator through three phases. It walks a chain of named patrol waypoints. It
 * switches to an attack run when the player holds Fire1 near its range marker. When its health
 * runs out it plays a one-time death sequence. Start finds scene objects by name and tag, chooses
 * the patrol chain from typeno and picks one of three attack chains at random. Update advances the
 * phase every frame, using MovePointNo, AttackPointNo and the Once flags as progress state. Other
 * code lowers Health through Damage and records each hit with LastShotType, and the death branch
 * checks that shot before it updates the DinoSpawnManager kill counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class PredatorDinoScript : MonoBehaviour
{
    [HideInInspector]
    public bool DeathOnce;
    [HideInInspector]
    public bool InAttack;
    [HideInInspector]
    public bool Once;
    [HideInInspector]
    public bool OnceAttack;
    [HideInInspector]
    public bool OnceMaterial;

    public bool IsInfraredDino;
    [HideInInspector]
    public GameObject[] MovingPoints;
    [HideInInspector]
    public GameObject[] AttackingMovePoints;
    [HideInInspector]
    public GameObject AttackingRange;
    [HideInInspector]
    public GameObject AttackingRange2;
    [HideInInspector]
    public NavMeshAgent MyAgent;
    [HideInInspector]
    public Animator MyAnimator;
    [HideInInspector]
    public Transform Player;
    [HideInInspector]
    public int MovePointNo;
    [HideInInspector]
    public int AttackPointNo;

    public int typeno;
    /// <summary>
    /// Selects the A, B or C attack waypoint chain; Start overwrites any inspector value.
    /// </summary>
    public int AttackPath;
    /// <summary>
    /// 0 means any shot counts for the kill; otherwise the last recorded ShotType must equal this
    /// value.
    /// </summary>
    public int ShotTypeToKilled;
    public int ShotType;

    public float Health;
    public float StartHealth;
    /// <summary>
    /// Selects which DinoSpawnManager kill counter, 1 to 5, this dino is tallied against; any other
    /// value never counts.
    /// </summary>
    public int MyNum;

    public Material DefaultMaterial;
    public Material OutLineMaterial;
    public Material InfaradMaterial;
    [HideInInspector]
    public AudioSource MyAudioSource;
    public AudioClip DeadClip;
    [HideInInspector]
    public Greyman.OffScreenIndicator OffScreenIndicator;
    [HideInInspector]
    public DinoSpawnManager dinoSpawnManager;

    public GameObject Canvas;
    public GameObject InfraredHead;
    public Image HealthImage;

    void Start()
    {
        MyAudioSource = GetComponent<AudioSource>();
        Once = InAttack = DeathOnce = false;
        // Random.Range with ints excludes the upper bound, so this yields 1, 2 or 3.
        AttackPath = Random.Range(1, 4);
        AttackingRange = GameObject.Find("AttackingRange");
        AttackingRange2 = GameObject.Find("AttackingRange2");
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        MyAgent = GetComponent<NavMeshAgent>();
        MyAnimator = GetComponent<Animator>();
        OffScreenIndicator = GameObject.Find("IndicatorCanvas").GetComponent<Greyman.OffScreenIndicator>();
        dinoSpawnManager = GameObject.Find("Manager").GetComponent<DinoSpawnManager>();
        StartHealth = Health;
        if (typeno == 1)
        {
            // For typeno 1 with four slots this looks up Z1 to Z4; a name that is not found leaves
            // a null slot.
            for (int i = 0; i < MovingPoints.Length; i++)
            {
                MovingPoints[i] = GameObject.Find("Z" + (i + 1));
            }
        }
        if (typeno == 2)
        {
            for (int i = 0; i < MovingPoints.Length; i++)
            {
                MovingPoints[i] = GameObject.Find("Y" + (i + 1));
            }
        }
        // The first target is MovingPoints[0] while MovePointNo stays 0, so the first arrival
        // targets index 0 again before the walk moves on.
        MyAgent.destination = MovingPoints[0].transform.position;
        AttackPointNo = MovePointNo = 0;

        Canvas.SetActive(false);

    }
    void Update()
    {
        if (Health > 0)
        {
            // Example: Health 30 of StartHealth 120 fills the bar to 0.25.
            HealthImage.fillAmount = Health / StartHealth;
            // Distances to the two range markers; typeno 1 dinos test the first and typeno 2 dinos
            // the second.
            float dist = Vector3.Distance(transform.position, AttackingRange.transform.position);
            float dist2 = Vector3.Distance(transform.position, AttackingRange2.transform.position);
            if (IsInfraredDino)
            {
                if (GameManager.myinstance.Infarad)
                {
                    transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = InfaradMaterial;
                    InfraredHead.SetActive(true);
                    OnceMaterial = true;
                }
                else
                {
                    if (OnceMaterial)
                    {
                        transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = DefaultMaterial;
                    }
                    InfraredHead.SetActive(false);
                    OnceMaterial = false;
                }
            }

            if (typeno == 1)
            {
                // The attack starts only while Fire1 is held, the patrol is unfinished and the
                // dino is within 50 units of its marker; after that InAttack stays true without
                // the button.
                if (ControlFreak2.CF2Input.GetButton("Fire1") && MovePointNo != MovingPoints.Length && Health > 0 && dist < 50)
                {
                    InAttack = true;
                }
            }
            if (typeno == 2)
            {
                if (ControlFreak2.CF2Input.GetButton("Fire1") && MovePointNo != MovingPoints.Length && Health > 0 && dist2 < 50)
                {
                    InAttack = true;
                }
            }
            if (!InAttack)
            {
                // Each time the agent is within 1.5 units of its target, the next waypoint is set.
                // With three points the targets go 0, 0, 1, 2, and then MovePointNo equals 3.
                if (MovePointNo != MovingPoints.Length)
                {
                    if (MyAgent.remainingDistance <= 1.5f)
                    {
                        MyAgent.destination = MovingPoints[MovePointNo++].transform.position;
                    }
                }
                else
                {
                    // After the last waypoint the dino destroys itself within 0.25 units, skipping
                    // the death branch and all kill accounting.
                    if (MyAgent.remainingDistance <= 0.25f)
                    {
                        Destroy(gameObject);
                    }
                }

            }
            else if (InAttack)
            {
                if (!playercontroller.PlayerDied)
                {
                    // The chosen chain is looked up by name, such as A1, A2, on every attack
                    // frame, not only on the first.
                    if (AttackPath == 1)
                    {
                        for (int i = 0; i < AttackingMovePoints.Length; i++)
                        {
                            AttackingMovePoints[i] = GameObject.Find("A" + (i + 1));
                        }
                    }
                    else if (AttackPath == 2)
                    {
                        for (int i = 0; i < AttackingMovePoints.Length; i++)
                        {
                            AttackingMovePoints[i] = GameObject.Find("B" + (i + 1));
                        }
                    }
                    else if (AttackPath == 3)
                    {
                        for (int i = 0; i < AttackingMovePoints.Length; i++)
                        {
                            AttackingMovePoints[i] = GameObject.Find("C" + (i + 1));
                        }
                    }
                    // First attack frame only. Levels 4 and 6, read from the PlayerPrefs key
                    // Level, run at speed 4 and all other levels at 6.
                    if (!Once)
                    {
                        MyAgent.destination = AttackingMovePoints[0].transform.position;
                        MyAnimator.SetBool("Run", true);
                        MyAnimator.SetBool("Attack", false);
                        if (PlayerPrefs.GetInt("Level") == 4 || PlayerPrefs.GetInt("Level") == 6)
                        {
                            MyAgent.speed = 4;
                        }
                        else
                        {
                            MyAgent.speed = 6;
                        }
                        Once = true;
                    }
                    // Same advance rule as the patrol, counted by AttackPointNo.
                    if (AttackPointNo != AttackingMovePoints.Length)
                    {
                        if (MyAgent.remainingDistance <= 1.5f && !playercontroller.PlayerDied)
                        {
                            MyAgent.destination = AttackingMovePoints[AttackPointNo++].transform.position;
                        }
                    }
                    else
                    {
                        // The player's position is copied into the destination only when the
                        // previous target is nearly reached, so the chase target refreshes in
                        // steps rather than every frame.
                        if (MyAgent.remainingDistance <= 1.5)
                        {
                            MyAgent.destination = Player.position;
                        }
                        // Within 8 units the agent stops and plays the attack; OnceAttack lets one
                        // Attack coroutine run at a time. Out of range it runs after the player again.
                        if (Vector3.Distance(transform.position, Player.position) < 8)
                        {
                            MyAgent.isStopped = true;
                            MyAnimator.SetBool("Run", false);
                            MyAnimator.SetBool("Attack", true);
                            if (!OnceAttack)
                            {
                                StartCoroutine(Attack());
                                OnceAttack = true;
                            }
                        }
                        else
                        {
                            MyAgent.isStopped = false;
                            MyAnimator.SetBool("Run", true);
                            MyAnimator.SetBool("Attack", false);
                        }
                    }
                }
                else
                {
                    // The player died mid-attack, so the dino returns to patrol from waypoint 0 at
                    // speed 2.5 and leaves attack mode.
                    MyAgent.isStopped = false;
                    MyAgent.speed = 2.5f;
                    MyAgent.destination = MovingPoints[0].transform.position;
                    MovePointNo = 0;
                    MyAnimator.SetBool("Attack", false);
                    InAttack = false;
                }
            }
        }
        else
        {
            // Any Health at or below zero lands here, including negative values from overkill.
            // After the first pass this branch returns at once until the delayed Destroy removes
            // the object.
            if (DeathOnce)
                return;
            InAttack = false;
            MyAgent.isStopped = true;
            MyAnimator.SetBool("Run", false);
            MyAnimator.SetBool("Attack", false);
            MyAnimator.SetTrigger("Death");
            // The 4-second delay lets the Death animation and DeadClip play before the object is
            // removed.
            Destroy(gameObject, 4f);
            transform.tag = "Dead";

            if (OffScreenIndicator)
            {
                OffScreenIndicator.RemoveIndicator(transform);
            }


            MyAudioSource.clip = DeadClip;
            MyAudioSource.Play();
            HealthImage.fillAmount = 0;
            ShowCanvas(false);
            if (IsInfraredDino)
            {
                InfraredHead.SetActive(false);
            }
            // Disabling the colliders on ApplyDemage children stops the body from receiving
            // collisions and raycasts.
            foreach (ApplyDemage item in GetComponentsInChildren<ApplyDemage>())
            {
                item.gameObject.GetComponent<Collider>().enabled = false;
            }
            // Accounting runs only while this MyNum's counter is non-zero and the level is not 16.
            // With ShotTypeToKilled 0 any shot counts; otherwise the kill counts only on a
            // matching last shot. The list removal and manager checks run either way.
            if (CheckDinoStatus())
            {
                if (PlayerPrefs.GetInt("Level") != 16)
                {
                    if (ShotTypeToKilled != 0)
                    {
                        if (ShotType == ShotTypeToKilled)
                        {
                            GameManager.DinoKilled++;
                            dinokilled();
                        }
                    }
                    else
                    {
                        dinokilled();
                        GameManager.DinoKilled++;
                    }
                    dinoSpawnManager.DinoSpawnList.Remove(gameObject);
                    dinoSpawnManager.CheckGameIsFailed();
                    dinoSpawnManager.KillTextSettingMainFnc();
                }

            }
            // Restores the default material in case infrared was on when the dino died.
            transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = DefaultMaterial;

            DeathOnce = true;
        }

    }
    IEnumerator Attack()
    {
        // The wait is the length of the clip playing on layer 0.
        yield return new WaitForSeconds(MyAnimator.GetCurrentAnimatorClipInfo(0)[0].clip.length);
        // Damage is applied only if the player is still alive after the wait. Clearing OnceAttack
        // lets Update start the next swing while the player stays in range.
        if (!playercontroller.PlayerDied)
        {
            Player.GetComponent<playercontroller>().Damage(50);
        }
        OnceAttack = false;
    }
    public void Damage(float damage)
    {
        Health -= damage;
    }
    public void LastShotType(int shottype)
    {
        ShotType = shottype;
    }
    public void ShowCanvas(bool show)
    {
        Canvas.SetActive(show);
    }
    bool killNeeded;
    /// <summary>
    /// Returns true when the counter matching MyNum is non-zero; for example MyNum 3 with tricokill
    /// 2 gives true. MyNum outside 1 to 5 gives false. The result is also left in killNeeded.
    /// </summary>
    public bool CheckDinoStatus()
    {
        switch (MyNum)
        {
            case 1:
                if (dinoSpawnManager.allasaurskill != 0)
                {
                    killNeeded = true;
                }
                else
                {
                    killNeeded = false;
                }
                break;
            case 2:
                if (dinoSpawnManager.spinokill != 0)
                {
                    killNeeded = true;
                }
                else
                {
                    killNeeded = false;
                }
                break;
            case 3:
                if (dinoSpawnManager.tricokill != 0)
                {
                    killNeeded = true;
                }
                else
                {
                    killNeeded = false;
                }
                break;
            case 4:
                if (dinoSpawnManager.tyransokill != 0)
                {
                    killNeeded = true;
                }
                else
                {
                    killNeeded = false;
                }
                break;
            case 5:
                if (dinoSpawnManager.velicoKill != 0)
                {
                    killNeeded = true;
                }
                else
                {
                    killNeeded = false;
                }
                break;
            default:
                killNeeded = false;
                break;
        }
        return killNeeded;
    }
    void dinokilled()
    {
        switch (MyNum)
        {
            case 1:
                if (dinoSpawnManager.allasaurskill != 0)
                {
                    dinoSpawnManager.allasaurskill--;

                }
                break;
            case 2:
                if (dinoSpawnManager.spinokill != 0)
                {
                    dinoSpawnManager.spinokill--;
                }
                break;
            case 3:
                if (dinoSpawnManager.tricokill != 0)
                {
                    dinoSpawnManager.tricokill--;
                }
                break;
            case 4:
                if (dinoSpawnManager.tyransokill != 0)
                {
                    dinoSpawnManager.tyransokill--;
                }
                break;
            case 5:
                if (dinoSpawnManager.velicoKill != 0)
                {
                    dinoSpawnManager.velicoKill--;

                }
                break;
            default:
                break;
        }
    }
}
