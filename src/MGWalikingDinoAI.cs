/*
 * Controls one enemy that walks a chain of scene waypoints on a NavMeshAgent, roars, charges the
 * player, attacks, retreats to a random attack point and repeats until its Health reaches zero.
 * Start picks a route set from MyNum and a random MyMovNum and an attack-point set from a random
 * MyAttackNum, filling both arrays by scene object name. Update runs a flag-driven state machine:
 * waypoints until MovePointNo reaches the end, then a roar, then attack and retreat cycles timed
 * by the WaitForRoar and WaitForAttack coroutines. The public Damage method lowers Health and sets
 * Hit, which Update turns into a HitEffectFnc flinch. Animation calls go either to an Animator or
 * to a legacy Animation according to IsLegacy, and on death the static counters on
 * MGDinoSpawnManager are adjusted once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityStandardAssets.ImageEffects;

public class MGWalikingDinoAI : MonoBehaviour {
    public string MyName;
    /// <summary>
    /// NearPlayer marks that the waypoint walk and first roar are done, InAttack that a charge is
    /// under way, RoarOnce gates roars, Death makes the death branch run once, Hit queues a flinch,
    /// OnceText throttles MakeCash calls and iDropItem decides the money drop.
    /// </summary>
    public bool NearPlayer, InAttack, RoarOnce, Death, Hit, OnceText, iDropItem, IsLegacy;
    public bool OnceAttack, Hurt;
    /// <summary>
    /// MyNum, which this class reads but never assigns, selects the route letters; MyMovNum (1 or
    /// 2) and MyAttackNum (1 to 3) choose among them, and MovePointNo is the next index into
    /// MovingPoints.
    /// </summary>
    public int MyNum, MyMovNum, MyAttackNum, MovePointNo;

    public GameObject Player, Canvas;

    /// <summary>
    /// StandDistancePlayer is the remaining-distance threshold at which the charge stops and the
    /// attack begins.
    /// </summary>
    public float Health,StandDistancePlayer;
    public float StartHealth = 100.0f;
    public NavMeshAgent MyAgent;

    public Animator MyAnimator;
    public Animation MyAnimation;
    public AnimationClip RoarAnimClip,AttackAnim,DeathAnimClip, HurtAnimClip;

    public Rigidbody MyRigidbody;
    /// <summary>
    /// Both array lengths come from the Inspector; Start only fills the slots, so the length sets
    /// how many waypoints or attack points are used.
    /// </summary>
    public GameObject[] MovingPoints;
    public GameObject[] AttackPoints;

    public playercontroller Playercontroller;
    public MGGamePlayManager mGGamePlayManager;
    CameraMotionBlur cameraMotionBlur;

    public GameObject Money, Arrow;

    public AudioClip DeathAudioClip;

    public AudioSource myAudioSource;
    // Use this for initialization
    void Start () {
        // Health still holds its Inspector value here, before any Damage call, so StartHealth
        // records the full amount.
        StartHealth = Health;
        // On level 1, while MGDinoSpawnManager.m_firstDino is set, route 1 is forced; otherwise
        // integer Random.Range(1, 3) excludes 3 and yields 1 or 2.
        if (PlayerPrefs.GetInt("MGLevel") == 1 && MGDinoSpawnManager.m_firstDino)
        {
            MyMovNum = 1;
        }
        else
        {
            MyMovNum = Random.Range(1, 3);
        }
        // Integer Random.Range(1, 4) yields 1, 2 or 3, matching the three attack-point cases
        // below.
        MyAttackNum = Random.Range(1, 4);

        // Needs an object tagged Player in the scene; its playercontroller receives the damage in
        // DamageToPlayer.
        Player = GameObject.FindGameObjectWithTag("Player");
        Playercontroller = Player.GetComponent<playercontroller>();
        mGGamePlayManager = FindObjectOfType<MGGamePlayManager>();
        // Replaces any Inspector value with the manager's Money, which is what Instantiate clones
        // on death.
        Money = mGGamePlayManager.Money;

        myAudioSource = GetComponent<AudioSource>();
        cameraMotionBlur = FindObjectOfType<CameraMotionBlur>();
        // The arrow shows only on levels up to 3; Update hides it near the end of the route and on
        // death.
        if(PlayerPrefs.GetInt("MGLevel")<=3)
        {
            Arrow.SetActive(true);
        }
        else if(Arrow!=null)
        {
            Arrow.SetActive(false);
        }
        // Each MyNum owns two route prefixes (1: A/B, 2: C/D, 3: E/F, 4: G/H, 5: I/J), while all
        // five share the AA/AB/AC attack sets; a MyNum outside 1 to 5 leaves both arrays as set in
        // the Inspector.
        switch (MyNum)
        {
            case 1:
                switch (MyMovNum)
                {
                    case 1:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            // Names are 1-based: a six-slot array on route 1 looks up A1 through
                            // A6.
                            MovingPoints[i] = GameObject.Find("A" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("B" + (i + 1));
                        }
                        break;
                }
                switch (MyAttackNum)
                {
                    case 1:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AA" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AB" + (i + 1));
                        }
                        break;
                    case 3:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AC" + (i + 1));
                        }
                        break;
                }
                break;
            case 2:
                switch (MyMovNum)
                {
                    case 1:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("C" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("D" + (i + 1));
                        }
                        break;
                }
                switch (MyAttackNum)
                {
                    case 1:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AA" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AB" + (i + 1));
                        }
                        break;
                    case 3:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AC" + (i + 1));
                        }
                        break;
                }
                break;
            case 3:
                switch (MyMovNum)
                {
                    case 1:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("E" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("F" + (i + 1));
                        }
                        break;
                }
                switch (MyAttackNum)
                {
                    case 1:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AA" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AB" + (i + 1));
                        }
                        break;
                    case 3:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AC" + (i + 1));
                        }
                        break;
                }
                break;
            case 4:
                switch (MyMovNum)
                {
                    case 1:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("G" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("H" + (i + 1));
                        }
                        break;
                }
                switch (MyAttackNum)
                {
                    case 1:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AA" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AB" + (i + 1));
                        }
                        break;
                    case 3:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AC" + (i + 1));
                        }
                        break;
                }
                break;
            case 5:
                switch (MyMovNum)
                {
                    case 1:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("I" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < MovingPoints.Length; ++i)
                        {
                            MovingPoints[i] = GameObject.Find("J" + (i + 1));
                        }
                        break;
                }
                switch (MyAttackNum)
                {
                    case 1:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AA" + (i + 1));
                        }
                        break;
                    case 2:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AB" + (i + 1));
                        }
                        break;
                    case 3:
                        for (int i = 0; i < AttackPoints.Length; ++i)
                        {
                            AttackPoints[i] = GameObject.Find("AC" + (i + 1));
                        }
                        break;
                }
                break;
        }
        // Integer Random.Range(0, 5) gives 0 to 4 and only 4 passes, so about one in five drops
        // money.
        if (Random.Range(0, 5) > 3)
        {
            iDropItem = true;
        }
        else
        {
            iDropItem = false;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // At zero Health or below every frame takes the death branch; the Death flag keeps its
        // one-off work from repeating.
        if (Health > 0)
        {
            if (Hit)
            {
                StartCoroutine(HitEffectFnc());
                // Cleared right after the coroutine starts so one Damage call yields one flinch.
                Hit = false;
            }
            if (MovePointNo != MovingPoints.Length)
            {
                // Within 1.5 units the next waypoint is assigned and the post-increment moves
                // MovePointNo past it; with 8 waypoints the last assignment sets it to 8, which
                // ends this phase.
                if (MyAgent.remainingDistance <= 1.5f)
                {
                    MyAgent.destination = MovingPoints[MovePointNo++].transform.position;
                }

                if (PlayerPrefs.GetInt("MGLevel") <= 3)
                {
                    // MovePointNo 6 means the waypoint at index 5 is the current target; the arrow
                    // hides once the agent is within 3.5 units of it.
                    if (MovePointNo == 6)
                    {
                        if (MyAgent.remainingDistance <= 3.5f)
                        {
                            Arrow.SetActive(false);
                        }
                    }
                }
            }
            else if (!NearPlayer)
            {
                // After the last waypoint a roar starts on arrival; RoarOnce blocks a second one,
                // and WaitForRoar later sets NearPlayer to leave this branch.
                if (MyAgent.remainingDistance <= 0.25f)
                {
                    if (RoarOnce == false)
                    {
                        StartCoroutine(WaitForRoar());
                        RoarOnce = true;
                    }
                }
            }
            else
            {
                // While in range and InAttack holds, OnceAttack lets one WaitForAttack run at a
                // time, so one attack ends in one retreat.
                if (InAttack && playercontroller.PlayerDied == false)
                {
                    // The destination is the player position stored by WaitForRoar, so this
                    // measures distance to that point, not to the moving player.
                    if (MyAgent.remainingDistance <= StandDistancePlayer)
                    {
                        MyAgent.isStopped = true;
                        if (IsLegacy == false)
                        {
                            MyAnimator.SetBool("Attack", true);
                        }
                        else
                        {
                            MyAnimation.CrossFade("Attack");
                        }
                        if (!OnceAttack)
                        {
                            StartCoroutine(WaitForAttack());
                            OnceAttack = true;
                        }
                    }
                }
                else
                {
                    if(Hurt == false)
                    {
                        // The agent is resumed here only when no flinch is running, so a hit
                        // holds it still for the hurt clip.
                        MyAgent.isStopped = false;
                    }
                    // On reaching the attack point, one roar starts a new charge and RoarOnce is
                    // cleared so later frames at the same spot start no more; if the player has
                    // died, WaitForRoar sends it on to another attack point.
                    if (MyAgent.remainingDistance <= 0.5f)
                    {
                        if (RoarOnce == true)
                        {
                            StartCoroutine(WaitForRoar());
                        }
                        RoarOnce = false;
                    }
                    else
                    {
                        // While still travelling, the Animator's Attack flag is cleared or the
                        // legacy run clip plays.
                        if (IsLegacy == false)
                        {
                            MyAnimator.SetBool("Attack", false);
                        }
                        else
                        {
                            MyAnimation.CrossFade("run");
                        }
                    }
                }
            }

        }
        else
        {
            MyAgent.isStopped = true;
            if (Death == false)
            {
                // Stopping all coroutines first keeps a pending roar, attack or flinch from moving
                // or re-animating the body.
                StopAllCoroutines();
                StartCoroutine(WaitForDeath());
                if (IsLegacy == false)
                {
                    MyAnimator.Play("Dead");
                }
                else
                {
                    MyAnimation.CrossFade("death");
                }
                myAudioSource.PlayOneShot(DeathAudioClip);
                if (PlayerPrefs.GetInt("MGLevel") <= 3)
                {
                    Arrow.SetActive(false);
                }

                Canvas.SetActive(true);
                if (iDropItem)
                {
                    Instantiate(Money, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
                }
                // These static counters change once per death, since Death is set at the end of
                // this block.
                MGDinoSpawnManager.AliveEnemies--;
                MGDinoSpawnManager.DinoKilled++;
                // The object is removed 3.5 seconds after the death starts.
                Destroy(gameObject, 3.5f);
                Death = true;
            }
        }
	}

    /// <summary>
    /// Holds the agent still for the hurt clip's length with Hurt set, which stops Update from
    /// resuming it, then releases it; a legacy model returns to run only if still alive.
    /// </summary>
    IEnumerator HitEffectFnc()
    {
        if (Health > 0)
        {
            Hurt = true;
            MyAgent.isStopped = true;
            if (IsLegacy == false)
            {
                MyAnimator.SetBool("hurt", true);
            }
            else
            {
                MyAnimation.CrossFade("hurt");
            }
            
            yield return new WaitForSeconds(HurtAnimClip.length);
            
            Hurt = false;
            MyAgent.isStopped = false;
            if (IsLegacy == false)
            {
                MyAnimator.SetBool("hurt", false);
            }
            else
            {
                if (Health > 0)
                {
                    MyAnimation.CrossFade("run");
                }
            }
        }
    }

    /// <summary>
    /// Disables the animation component once the death clip's length has passed.
    /// </summary>
    IEnumerator WaitForDeath()
    {
        yield return new WaitForSeconds(DeathAnimClip.length);
        if (IsLegacy == false)
        {
            MyAnimator.enabled = false;
        }
        else
        {
            MyAnimation.enabled = false;
        }
    }

    /// <summary>
    /// Plays the roar, then, if the player lives, aims the agent at the player's position at that
    /// moment and sets InAttack, NearPlayer and RoarOnce, moving Update into the attack branch;
    /// otherwise it heads for an attack point.
    /// </summary>
    IEnumerator WaitForRoar()
    {
        if (Health > 0)
        {
            if (!IsLegacy)
            {
                MyAnimator.SetTrigger("Roar");
            }
            else
            {
                MyAnimation.CrossFade("roar");
            }
            yield return new WaitForSeconds(RoarAnimClip.length);
            if(playercontroller.PlayerDied == false)
            {
                MyAgent.destination = Player.transform.position;
                if (Health > 0)
                {
                    if (IsLegacy == true)
                    {
                        MyAnimation.CrossFade("run");
                    }
                }
                InAttack = NearPlayer = RoarOnce = true;
            }
            else
            {
                MovePointsAfterPlayerDeath();
            }
        }
    }

    /// <summary>
    /// InAttack stays false, so Update keeps taking the retreat path, and RoarOnce true makes the
    /// next arrival start another roar.
    /// </summary>
    void MovePointsAfterPlayerDeath()
    {
        if (Health > 0)
        {
            InAttack = false;
            RoarOnce = true;
            MyAgent.destination = AttackPoints[Random.Range(0, AttackPoints.Length)].transform.position;
        }
    }

    /// <summary>
    /// Waits two attack-clip lengths, e.g. 2 × 1.2 s = 2.4 s, then clears InAttack and OnceAttack
    /// and sends the agent to a random attack point, which Update treats as the retreat.
    /// </summary>
    IEnumerator WaitForAttack()
    {
        if (Health > 0)
        {
            yield return new WaitForSeconds(AttackAnim.length * 2);

            InAttack = OnceAttack = false;
            MyAgent.destination = AttackPoints[Random.Range(0, AttackPoints.Length)].transform.position;
        }
    }

    /// <summary>
    /// Only a living enemy takes damage, and the killing hit may leave Health negative, which
    /// Update treats as dead; a call at zero or below just clamps Health to 0.
    /// </summary>
    public void Damage(float damage)
    {
        if (Health > 0)
        {
            Hit = true;
            Health = Health - damage;
            // MakeCash runs at most once per 0.2 seconds: OnceText blocks further calls until the
            // Invoke clears it.
            if (!OnceText)
            {
                mGGamePlayManager.MakeCash();
                Invoke("OnceTextFnc", 0.2f);
                OnceText = true;
            }
        }
        else
        {
            Health = 0;
            Hit = false;
        }
    }

    void OnceTextFnc()
    {
        OnceText = false;
    }

    /// <summary>
    /// Deals a fixed 100 damage to the player unless the player is already dead.
    /// </summary>
    public void DamageToPlayer()
    {
        if (playercontroller.PlayerDied == false)
        {
            Playercontroller.Damage(100);
        }
    }
}
