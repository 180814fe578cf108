/*
 * Drives the boss with a NavMeshAgent in two modes. In attack mode it heads for the player. Inside
 * 14 units it plays an attack, a roar and a second attack, then leaves for a random waypoint;
 * between 22 and 42 units a hit can make it decide to retreat. In wander mode it moves between
 * "SpawnPointN" waypoints until AttackTimer runs out, then starts a new chase. Coroutines hand off
 * to each other through StopAllCoroutines followed by StartCoroutine, so only one step of the
 * sequence is pending at a time. Health feeds the on-screen slider, and the spawner reads it to
 * detect the win.
 */
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class MGBossScript : MonoBehaviour
{
    /// <summary>
    /// Attack switches between the chase and wander modes. OnceAttack makes the close-range attack
    /// start once per chase. GoingBack marks a retreat that is already in progress.
    /// </summary>
    public bool Attack, OnceAttack, Roar, Hit, OnceHit, Dead, OnceText, MakeDecision, GoingBack;
    /// <summary>
    /// AttackTimer counts down only while wandering and is set back to 30 when a chase begins.
    /// </summary>
    public float Health, AttackTimer;
    public GameObject[] MovingPoints;
    public GameObject DestinationPoint, Player, Canvas;
    public NavMeshAgent MyAgent;
    public AnimationClip AttackAnimClip, RoarAnimClip, HitAnimClip;
    public Animator MyAnimator;
    public Slider HealthSlider;
    public AudioClip RoarClip, DeathClip;
    public AudioSource myAudioSource;
    playercontroller Playercontroller;
    private MGBossDinoSpawner mGBossDinoSpawner;
    private CameraMotionBlur cameraMotionBlur;


    private void Start()
    {
        HealthSlider = GameObject.FindGameObjectWithTag("DinoHealth").GetComponent<Slider>();
        // The bar's maximum is the Health set before Start, so full health fills the bar.
        HealthSlider.maxValue = HealthSlider.value = Health;
        Player = GameObject.FindGameObjectWithTag("PlayerCube");
        Playercontroller = GameObject.FindGameObjectWithTag("Player").GetComponent<playercontroller>();
        mGBossDinoSpawner = FindObjectOfType<MGBossDinoSpawner>();
        cameraMotionBlur = FindObjectOfType<CameraMotionBlur>();
        //For finding All destination points
        for (int i = 0; i < MovingPoints.Length; i++)
        {
            // The array length decides how many waypoints are looked up: a length of 3 finds
            // SpawnPoint1 to SpawnPoint3.
            MovingPoints[i] = GameObject.Find("SpawnPoint" + (i + 1));
        }

        Attack = true;
        MyAgent.destination = Player.transform.position;
    }

    private void Update()
    {
        if (Health > 0)
        {
            HealthSlider.value = Health;
            if (Attack)
            {

                if (!playercontroller.PlayerDied)
                {

                    if (Hit)
                    {

                        // A hit makes the boss flinch only when it is farther than 14 units;
                        // closer in, the attack branch clears Hit.
                        if (Vector3.Distance(transform.position, Player.transform.position) > 14)
                        {
                            StartCoroutine(WaitforHit());
                            Hit = false;
                        }
                    }
                    // Distance bands: 22 to 42 units allows a retreat decision, under 14 starts
                    // the attack, and 14 to 22 or 42 and over does neither.
                    if (Vector3.Distance(transform.position, Player.transform.position) > 22 && Vector3.Distance(transform.position, Player.transform.position) < 42)
                    {

                        if (!GoingBack)
                        {
                            //For making the descision agre attack or not
                            MakeDecision = true;

                        }

                    }
                    else if (Vector3.Distance(transform.position, Player.transform.position) < 14)
                    {

                        Hit = false;
                        MakeDecision = false;
                        if (!OnceAttack)
                        {
                            MyAgent.isStopped = true;
                            // Stops any pending WaitforHit or go-back so neither can restart the
                            // agent during the attack; the dropped go-back lets a later retreat be
                            // decided again.
                            StopAllCoroutines();
                            GoingBack = false;
                            StartCoroutine(WaitForAttack());

                            OnceAttack = true;

                        }

                    }
                }
                else
                {
                    // With the player dead, the boss leaves chase mode and wanders.
                    Attack = false;
                    Hit = false;
                    ChangeDestination();
                }

            }
            else
            {
                AttackTimer -= Time.deltaTime;
                MyAnimator.SetBool("Hit", false);
                // Within 2.5 units of its waypoint the boss either starts a new chase, if the
                // timer is done and the player is alive, or picks another waypoint.
                if (Vector3.Distance(transform.position, DestinationPoint.transform.position) < 2.5f)
                {

                    if (AttackTimer <= 0 && !playercontroller.PlayerDied)
                    {
                        Attack = true;
                        OnceAttack = false;
                        AttackTimer = 30;
                        MyAgent.destination = Player.transform.position;
                    }
                    else
                    {
                        ChangeDestination();
                    }
                }
            }

        }
        else if (!Dead)
        {
            // Dead makes this block run once. Clearing the coroutines keeps a pending step from
            // restarting the agent or animations.
            StopAllCoroutines();
            Canvas.SetActive(true);
            myAudioSource.PlayOneShot(DeathClip);
            HealthSlider.value = 0;
            MyAgent.isStopped = true;
            MyAnimator.Play("Dead");
            Destroy(this.gameObject, 3.5f);
            Dead = true;

        }
    }


    #region COROUTINE_SECTION
    /// <summary>
    /// Stops the agent and plays the hit animation for one clip length, then resolves. The integer
    /// Random.Range(0, 8) gives 0 to 7, so only 6 or 7 pass, a 2-in-8 chance to retreat.
    /// </summary>
    IEnumerator WaitforHit()
    {

        MyAgent.isStopped = true;
        MyAnimator.SetBool("Hit", true);
        yield return new WaitForSeconds(HitAnimClip.length);
        if (MakeDecision && !GoingBack)
        {
            //Make a random condition
            if (Random.Range(0, 8) > 5)
            {
                //Now go back
                MyAnimator.SetBool("Roar", true);
                MyAnimator.SetBool("Hit", false);
                MyAgent.isStopped = true;
                StopAllCoroutines();
                StartCoroutine(WaitForGoBack());
                GoingBack = true;

            }
            else
            {
                // The chase resumes only if the player is still out of attack range.
                if (Vector3.Distance(this.transform.position, Player.transform.position) > 14)
                {
                    MyAnimator.SetBool("Hit", false);
                    MyAgent.isStopped = false;

                }
            }
            MakeDecision = false;
        }
        else
        {
            if (Vector3.Distance(this.transform.position, Player.transform.position) > 14)
            {
                // The agent is not restarted while the roar state is playing.
                if (!MyAnimator.GetCurrentAnimatorStateInfo(0).IsName("Roar"))
                {
                    MyAnimator.SetBool("Hit", false);
                    MyAgent.isStopped = false;
                }
            }
        }

    }

    /// <summary>
    /// Waits 2.2 roar lengths, then drops to wander mode and moves to a random waypoint.
    /// </summary>
    IEnumerator WaitForGoBack()
    {
        yield return new WaitForSeconds(RoarAnimClip.length * 2.2f);
        Hit = Attack = false;
        MyAnimator.SetBool("Roar", false);
        ChangeDestination();
        MyAgent.isStopped = false;
        GoingBack = false;
    }
    /// <summary>
    /// The first pass has Roar false and goes to WaitForRoar, which comes back here with Roar true.
    /// The second pass then breaks off to a waypoint, so each close-range fight is attack, roar,
    /// attack, leave.
    /// </summary>
    IEnumerator WaitForAttack()
    {
        MyAnimator.SetBool("Hit", false);
        MyAnimator.SetBool("Attack", true);
        yield return new WaitForSeconds(AttackAnimClip.length);
        if (!playercontroller.PlayerDied)
        {
            if (Roar)
            {
                ChangeDestination();
                MyAgent.isStopped = false;
                MyAnimator.SetBool("Attack", false);
                Roar = Attack = Hit = false;
            }
            else
            {
                StopAllCoroutines();
                StartCoroutine(WaitForRoar());
            }
        }
        else
        {
            MyAgent.isStopped = false;
            MyAnimator.SetBool("Attack", false);
            ChangeDestination();
            Attack = false;
            Hit = false;

        }
    }
    /// <summary>
    /// Roars for two clip lengths, then sets Roar so the next WaitForAttack pass ends the sequence.
    /// </summary>
    IEnumerator WaitForRoar()
    {

        MyAnimator.SetBool("Roar", true);
        yield return new WaitForSeconds(RoarAnimClip.length * 2f);
        Roar = true;
        MyAnimator.SetBool("Roar", false);
        StopAllCoroutines();
        StartCoroutine(WaitForAttack());

    }

    #endregion


    /// <summary>
    /// Any waypoint can be picked, including the current one.
    /// </summary>
    void ChangeDestination()
    {
        DestinationPoint = MovingPoints[Random.Range(0, MovingPoints.Length)];
        MyAgent.destination = DestinationPoint.transform.position;
    }
    /// <summary>
    /// Health can drop below zero on a hit, for example 100 − 150 = −50. A call made when Health is
    /// already at or below zero sets it to 0. OnceText limits the cash popup to one every 0.4
    /// seconds.
    /// </summary>
    public void Damage(float damage)
    {
        if (Health > 0)
        {
            if (Vector3.Distance(transform.position, Player.transform.position) > 14)
            {
                Hit = true;
            }
            Health -= damage;
            if (!OnceText)
            {
                mGBossDinoSpawner.MakeCash();
                Invoke("OnceTextFnc", .4f);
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
    public void DamageToPlayer()
    {
        if (!playercontroller.PlayerDied)
        {

            // Fixed 150 damage for each call while the player is alive.
            Playercontroller.Damage(150);
        }

    }
    public void RoarPlayFnc()
    {
        // PlayOneShot lets roars overlap other sounds on the same source.
        myAudioSource.PlayOneShot(RoarClip);
    }
}
