/*
 * Controls one flying dino in the wave level. It patrols random Fly waypoints while a 30 to 40
 * second timer runs down, then flies to a random FA attack point, closes on the player and
 * attacks. The static playercontroller.FlyAttackCount is shared by all flyers as a count of attack
 * slots: a flyer claims one on the first attack frame and releases it when the attack ends or the
 * flyer dies. Death is handled once in Update and lowers MGDinoSpawnManager.AliveEnemies so the
 * next wave can start. IsLegacy chooses between the legacy Animation and the Animator for every
 * clip change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class MGFlyDino : MonoBehaviour
	{
    public string MyName;
    public float speed;
    public float turnspeed;
    public float DistanceToPlayer;


    public float Health;
    public float StartHealth;
    /// <summary>
    /// Seconds until the next attack attempt. It only counts down while the dino is not attacking.
    /// </summary>
    public float Attacktimer;

    private bool Attack;
    public bool IsLegacy;
    public bool Death;
    public bool OnceAttack;
    /// <summary>
    /// OnceCount marks that this attack's slot check has already run. OnceText throttles the cash
    /// popups. NearPlayer marks the switch from the attack point to the player.
    /// </summary>
    public bool OnceCount;
    public bool OnceText;
    public bool NearPlayer;

    public GameObject DestinationPoint;
   public GameObject FlyAttackPoint;
    public GameObject Player;

    
    public GameObject Canvas;

    public AnimationClip AttackAnimClip;

    public Animation MyAnimation;
    public Animator MyAnimator;

    public GameObject[] MovingPoints;
    public GameObject[] AttackPoints;

    
    playercontroller Playercontroller;
    MGGamePlayManager mGGamePlayManager;
    CameraMotionBlur cameraMotionBlur;
    // Use this for initialization
    void Start()
    {        
        StartHealth = Health;
        // Random.Range with ints excludes the maximum, so the first attack comes after 30 to 40
        // seconds.
        Attacktimer = Random.Range(30, 41);
        Player = GameObject.FindGameObjectWithTag("Player");
        Playercontroller = Player.GetComponent<playercontroller>();
        mGGamePlayManager = FindObjectOfType<MGGamePlayManager>();
        cameraMotionBlur = FindObjectOfType<CameraMotionBlur>();
        for (int i = 0; i < MovingPoints.Length; i++)
        {
            MovingPoints[i] = GameObject.Find("Fly" + (i + 1));
        }
        for (int i = 0; i < AttackPoints.Length; i++)
        {
            // Attack points are found by name, with FA1 filling index 0, for as many entries as
            // the Inspector array holds.
            AttackPoints[i] = GameObject.Find("FA" + (i + 1));
        }
        DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
        
    }

    public AudioSource audioSource;
    // Update is called once per frame
    void Update () {
        if (Health > 0)
        {
            if (!Attack)
            {

                Attacktimer -= Time.deltaTime;
                // While the player is dead the timer keeps falling below zero instead of
                // triggering an attack.
                if (Attacktimer <= 0.0f && !playercontroller.PlayerDied)
                {
                    FlyAttackPoint = AttackPoints[Random.Range(0, AttackPoints.Length)];
                    Attack = true;
                }
                if (Vector3.Distance(transform.position, DestinationPoint.transform.position) > 1f)
                {                   
                    transform.position = Vector3.MoveTowards(transform.position, DestinationPoint.transform.position, speed * Time.deltaTime);
                    Quaternion rot = Quaternion.LookRotation(DestinationPoint.transform.position - transform.position);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rot, turnspeed * Time.deltaTime);

                }
                else
                {                   
                  
                       DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
                   
                }
              
            }

            else
            {
                   

                // The attack has two stages. First the dino reaches the chosen attack point
                // (within 1 unit), then it targets the player and stops at DistanceToPlayer to
                // attack.
                if (!NearPlayer)
                {
                    if (Vector3.Distance(transform.position, FlyAttackPoint.transform.position) > 1f)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, FlyAttackPoint.transform.position, speed * Time.deltaTime);
                        Quaternion rot = Quaternion.LookRotation(FlyAttackPoint.transform.position - transform.position);
                        transform.rotation = Quaternion.Slerp(transform.rotation, rot, turnspeed * Time.deltaTime);

                    }
                    else
                    {
                        DestinationPoint = Player;
                        NearPlayer = true;
                    }
                }
                else
                {
                    if (Vector3.Distance(transform.position, DestinationPoint.transform.position) > DistanceToPlayer)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, DestinationPoint.transform.position, speed * Time.deltaTime);
                        Quaternion rot = Quaternion.LookRotation(DestinationPoint.transform.position - transform.position);
                        transform.rotation = Quaternion.Slerp(transform.rotation, rot, turnspeed * Time.deltaTime);

                    }
                    else if (!OnceAttack)
                    {
                        StartCoroutine(WaitForAttack());
                        OnceAttack = true;
                    }
                }

                   
                    

                // Runs on the first attack frame. With 0 or 1 flyers already attacking, this one
                // claims a slot, so this path lets the count rise to at most 2. Otherwise the dino
                // gives up and retries after 15 to 19 seconds. Example: with two flyers attacking,
                // a third finds the count at 2 and goes back to patrol.
                if (!OnceCount)
                {
                    if (playercontroller.FlyAttackCount == 0 || playercontroller.FlyAttackCount == 1)
                    {
                        playercontroller.FlyAttackCount++;
                    }
                    else
                    {
                        Attack = false;
                        Attacktimer = Random.Range(15, 20);
                        if (IsLegacy)
                        {
                            MyAnimation.CrossFade("Fly");
                        }
                        else
                        {
                            MyAnimator.Play("Fly");
                        }
                        DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
                    }
                    // Left false after a refused slot so the check runs again on the next attempt.
                    if(!Attack)
                    OnceCount = false;
                    else
                        OnceCount = true;
                }
                // Checked on every attack frame. It sends the flyer back to patrol as soon as the
                // player dies.
                if (playercontroller.PlayerDied)
                {
                    Attack = false;
                    if (IsLegacy)
                    {
                        MyAnimation.CrossFade("Fly");
                    }
                    else
                    {
                        MyAnimator.Play("Fly");
                    }
                    DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
    }
            }

        }
        else
        {
            if (!Death)
            {
                if (!gameObject.GetComponent<Rigidbody>())
                {
                    Rigidbody rb = gameObject.AddComponent<Rigidbody>();
                    rb.mass = 25;
                }

                if (IsLegacy)
                {
                    MyAnimation.CrossFade("Die");
                }
                else
                {
                    MyAnimator.Play("death");
                }               
                Canvas.SetActive(true);
                // Frees the attack slot if it died mid-attack, so the counter is not left raised, and
                // stops the attack coroutine so that it does not free the slot again.
                StopAllCoroutines();
                if (playercontroller.FlyAttackCount >= 1 && Attack)
                {
                    playercontroller.FlyAttackCount--;
                }
                audioSource.enabled = true;
                Destroy(gameObject, 2f);
                // Lowering AliveEnemies is what lets MGDinoSpawnManager start its next wave. Death
                // latches so this happens only once.
                MGDinoSpawnManager.AliveEnemies--;
                MGDinoSpawnManager.DinoKilled++;
                Death = true;
            }
        }
	}

    IEnumerator WaitForAttack()
    {

        if (IsLegacy)
        {
            MyAnimation.CrossFade("Attack");
        }
        else
        {
            MyAnimator.Play("Attack");
        }
        // Waits two plays of the attack clip, then releases the slot and returns to patrol with a
        // fixed 30-second timer.
        yield return new WaitForSeconds(AttackAnimClip.length * 2);
        OnceCount = NearPlayer = Attack = false;
        if (playercontroller.FlyAttackCount >= 1)
        {
            playercontroller.FlyAttackCount--;
        }
        Attacktimer = 30;
        if (IsLegacy)
        {
            MyAnimation.CrossFade("Fly");
        }
        else
        {
            MyAnimator.Play("Fly");
        }
        DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
        OnceAttack = false;
        
    }

    
    public void DamageToPlayer()
    {
        if (!playercontroller.PlayerDied)
        {
            Playercontroller.Damage(100);

        }

    }

    public void Damage(float damage)
    {
        // Every hit while alive lowers Health. The killing hit can leave Health below zero, and
        // later calls clamp it to 0. A cash popup shows at most once per 0.2 seconds, and
        // OnceTextFnc reopens it.
        if (Health > 0)
        {
            Health -= damage;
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
           
        }

    }
    void OnceTextFnc()
    {
        OnceText = false;
    }
}
