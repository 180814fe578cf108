/*
 * Drives one flying enemy in the boss level. It patrols between scene objects named Fly1, Fly2 and
 * so on, switches to chasing the player when IAmAttack is set true, and plays an attack once it is
 * within DistanceToPlayer. It breaks off whenever the player is dead, the boss's Attack flag is
 * set or the spawner reports GameOver. Damage lowers Health, and the first Update that finds
 * Health at or below zero runs the death sequence once, updating the static counters and
 * FlyDinoList on MGBossDinoSpawner.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class MGFlyBossLevel : MonoBehaviour
	{

   
    public string MyName;
    public float speed;
    public float turnspeed;
    public float DistanceToPlayer;


    public float Health;
    public float StartHealth;
 

    private bool Attack;
    public bool Death;
    public bool OnceAttack;
    
    public bool IAmAttack;


    public bool iDropItem;

    public GameObject DestinationPoint;
    public GameObject Player;


    public GameObject Canvas;

    public GameObject Money;
    public AnimationClip AttackAnimClip;

    public Animation MyAnimation;
    public Animator MyAnimator;

    /// <summary>
    /// The array length set in the Inspector decides how many Fly waypoints Start looks up. Start
    /// overwrites the entries by name.
    /// </summary>
    public GameObject[] MovingPoints;
   

    public int mynum;
    playercontroller Playercontroller;
    MGBossDinoSpawner mGBossDinoSpawner;
    MGBossScript mGBossScript;

    CameraMotionBlur cameraMotionBlur;
    // Use this for initialization
    void Start()
    {
        StartHealth = Health;
        Player = GameObject.FindGameObjectWithTag("Player");
        Playercontroller = Player.GetComponent<playercontroller>();
        mGBossDinoSpawner = FindObjectOfType<MGBossDinoSpawner>();
        Money = mGBossDinoSpawner.Money;
        mGBossScript = FindObjectOfType<MGBossScript>();
        cameraMotionBlur = FindObjectOfType<CameraMotionBlur>();
        for (int i = 0; i < MovingPoints.Length; i++)
        {
            // Names are 1-based, so Fly1 fills index 0.
            MovingPoints[i] = GameObject.Find("Fly" + (i + 1));
        }
        DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];

        // Random.Range(0, 5) returns 0 to 4 and only 4 passes, giving a 1 in 5 chance of dropping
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

    public AudioSource audioSource;
    // Update is called once per frame
    void Update()
    {
        if (Health > 0)
        {
            if (!Attack)
            {
                // IAmAttack is a one-shot request. It is cleared even when the player is already
                // dead, so the request is dropped rather than held.
                if (IAmAttack)
                {
                    if (!playercontroller.PlayerDied)
                    {
                        DestinationPoint = Player;
                        Attack = true;
                    }
                    IAmAttack = false;
                }

                // Being within 1 unit counts as arrival, and a new random waypoint is then picked,
                // which may be the same one.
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
                if (Vector3.Distance(transform.position, DestinationPoint.transform.position) > DistanceToPlayer)
                {
                    transform.position = Vector3.MoveTowards(transform.position, DestinationPoint.transform.position, speed * Time.deltaTime);
                    Quaternion rot = Quaternion.LookRotation(DestinationPoint.transform.position - transform.position);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rot, turnspeed * Time.deltaTime);

                }
                else if (!OnceAttack)
                {
                    // OnceAttack keeps the coroutine from starting on every frame while in range.
                    // WaitForAttack clears it afterwards.
                    StartCoroutine(WaitForAttack());
                    OnceAttack = true;
                }
              

                // Checked on every attack frame. The null checks let this enemy run in a scene
                // without the boss or the spawner.
                if (playercontroller.PlayerDied || (mGBossScript != null && mGBossScript.Attack )|| (mGBossDinoSpawner!=null && mGBossDinoSpawner.GameOver))
                {
                    Attack = false;                  
                    MyAnimation.CrossFade("Fly");
                    DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
                }
            }

        }
        else
        {
            if (!Death)
            {
                // A Rigidbody of mass 25 plus a BoxCollider lets the body fall and land. An
                // existing Rigidbody is reused instead of adding a second one.
                if (!gameObject.GetComponent<Rigidbody>())
                {
                    Rigidbody rb = gameObject.AddComponent<Rigidbody>();
                    rb.mass = 25;
                }
                StopAllCoroutines();
                Canvas.SetActive(true);
                MyAnimation.CrossFade("Die");
                gameObject.AddComponent<BoxCollider>();
                audioSource.enabled = true;
                Destroy(gameObject, 3f);
                // The Death flag latches, so these counters change once per enemy even though
                // Update keeps running during the 3 seconds before destruction.
                MGBossDinoSpawner.CLevelFlyDino--;
                MGBossDinoSpawner.DinoKilled++;
                if (mGBossDinoSpawner.FlyDinoList.Contains(gameObject))
                {
                    mGBossDinoSpawner.FlyDinoList.Remove(gameObject);
                }
                Death = true;
               

            }
        }
        
       
    }

    IEnumerator WaitForAttack()
    {

        MyAnimation.CrossFade("Attack");
        // Waits for two full plays of the attack clip before returning to patrol.
        yield return new WaitForSeconds(AttackAnimClip.length * 2);
        Attack = false;

        MyAnimation.CrossFade("Fly");
        DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
        OnceAttack = false;

    }


    public void DamageToPlayer()
    {
        if (!playercontroller.PlayerDied)
        {
            Playercontroller.Damage(50);

        }

    }

    public void Damage(float damage)
    {
        // The hit that takes Health to or below zero is applied as it is. Only a later call clamps
        // Health to 0.
        if (Health > 0)
        {
            Health -= damage;
            
        }
        else
        {
            Health = 0;

        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Money appears only on touching an object tagged Terrain, 0.5 units above this enemy.
        // iDropItem is cleared so the drop happens once.
        if (collision.collider.tag == "Terrain"&& iDropItem)
        {
            if (iDropItem)
            {
                Instantiate(Money, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
                iDropItem = false;
            }
        }
    }
}
