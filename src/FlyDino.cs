/*
 * Drives a flying enemy that follows a chain of scene waypoints found by name, then chases the
 * player. When it reaches an active player, it disables them, switches on a dead-player object and
 * cameras, and flies off through end points. Update acts as a per-frame state machine keyed on
 * Health, MovePointNo, OnceEnd and EndMovePoint, while Damage lowers Health from outside. Once
 * Health is zero or below, Update plays the death, adds a Rigidbody and, outside levels 17 and 19,
 * reports the kill to DinoSpawnManager. Start must run first, because it fills the waypoint arrays
 * and DestinationPoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlyDino : MonoBehaviour
{
    /// <summary>
    /// Health captured in Start, used as the full-bar reference for HealthImage.
    /// </summary>
    public float StartHealth;

    public float Health; // Düşmanın canı

    public float speed; // Düşmanın hareket hızı

    public Animator MyAnimator; // Düşmanın animasyonları kontrol edebilmek amacıyla

    /// <summary>
    /// 1 loads waypoints named FD1, FD2…, 2 loads FI1, FI2…; any other value keeps the
    /// inspector-assigned FlyMovingPoints.
    /// </summary>
    public int MyType; //Düşmanın tipi, uçan ya da yer

    /// <summary>
    /// Index into FlyMovingPoints; reaching the array length ends the path and starts the chase.
    /// </summary>
    public int MovePointNo;//Şuanki hareket noktasına gidiyor

    /// <summary>
    /// Index into FlyingEndMovingPoints during the exit flight.
    /// </summary>
    public int EndMovePoint;//Düşmanın ekrandan kayboluş noktası belirleme

    public GameObject[] FlyMovingPoints;//Hareket noktalarının tutulduğu array

    public GameObject[] FlyingEndMovingPoints;//Düşmanın ekrandan kayboluş noktaları arrayı

    public GameObject DestinationPoint;//Düşmanın gideceği nokta

    public GameObject Player;//Player

    public GameObject DeadPlayer;//Oyuncu ölünce kamera ona gidiyor

    public GameObject BackCamera;//Arkamızdaki kamera

    public GameObject DeadPlayerCamera;//Ölü Kamerası

    public GameObject Canvas;

    /// <summary>
    /// Set once the exit route is chosen, so the player-catch block runs only once.
    /// </summary>
    public bool OnceEnd;

    public bool playerdied;

    /// <summary>
    /// Remembers that the infrared material was applied, so DefaultMaterial is restored only on the
    /// frame infrared turns off.
    /// </summary>
    public bool OnceMaterial;
    
    /// <summary>
    /// Last result of checkDinoStatus; on levels 17 and 19 it keeps its previous value.
    /// </summary>
    public bool MyObjectiveComplete;

    public Material DefaultMaterial;//Düşmanın asıl modeli ve çizimi

    public Material OutLineMaterial;//Oyuncu vizöründe olurken çizimi

    public Material InafaradMaterial;//Görüntü Cihazı ile çizimi

    public AudioSource MyAudioSource;//Düşman tarafından çıkan sesler

    public AudioClip DeadClip;//Düşman öldüğü zaman ki ses

    public Greyman.OffScreenIndicator OffScreenIndicator;

    public DinoSpawnManager dinoSpawnManager;

    public Image HealthImage;

    public int ShotTypeToKilled;

    public int ShotType;

    // Start is called before the first frame update

    void Start()
    {
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            transform.localScale = new Vector3(2f, 2f, 2f);
        }
        StartHealth = Health;
        MyAudioSource = GetComponent<AudioSource>();
        playerdied = OnceEnd = false;
        MyAnimator = GetComponent<Animator>();
        Player = GameObject.FindGameObjectWithTag("Player");
        OffScreenIndicator = GameObject.Find("IndicatorCanvas").GetComponent<Greyman.OffScreenIndicator>();
        dinoSpawnManager = GameObject.Find("Manager").GetComponent<DinoSpawnManager>();

        // The inspector-set array lengths decide how many names are looked up, e.g. length 3 finds
        // FE1, FE2 and FE3.
        for (int i = 0; i < FlyingEndMovingPoints.Length; i++)
        {
            FlyingEndMovingPoints[i] = GameObject.Find("FE" + (i + 1));
        }

        switch (MyType)
        {
            case 1:
                for (int i = 0; i < FlyMovingPoints.Length; i++)
                {
                    FlyMovingPoints[i] = GameObject.Find("FD" + (i + 1));
                }
                break;

            case 2:
                for (int i = 0; i < FlyMovingPoints.Length; i++)
                {
                    FlyMovingPoints[i] = GameObject.Find("FI" + (i + 1));
                }
                break;
        }

        // FlyMovingPoints needs at least one element, or indexing it on the next line fails.
        MovePointNo = EndMovePoint = 0;

        DestinationPoint = FlyMovingPoints[MovePointNo];
        Canvas.SetActive(false);
        // Plays DeadClip first after 15 seconds, then every 30 seconds.
        InvokeRepeating("AudioPlay", 15, 30);
    }

    void AudioPlay()
    {
        MyAudioSource.clip = DeadClip;
        MyAudioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (Health > 0)
        {
            // Fill is the remaining fraction, e.g. Health 30 of StartHealth 120 gives 0.25.
            HealthImage.fillAmount = Health / StartHealth;

            if (GameManager.myinstance.Infarad)
            {
                // The first child must carry a SkinnedMeshRenderer; the material is reassigned
                // every frame while infrared is on.
                transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = InafaradMaterial;
                OnceMaterial = true;
            }
            else
            {
                if (OnceMaterial)
                {
                    transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = DefaultMaterial;
                }
                OnceMaterial = false;
            }

            if (MovePointNo != FlyMovingPoints.Length)
            {
                // Within 1.5 units the waypoint counts as reached.
                if (Vector3.Distance(transform.position, DestinationPoint.transform.position) > 1.5)
                {
                    transform.position = Vector3.MoveTowards(transform.position, DestinationPoint.transform.position, speed * Time.deltaTime);
                    var newRot = Quaternion.LookRotation(DestinationPoint.transform.position - transform.position);
                    // A factor of 3 × deltaTime turns the body gradually toward the target instead
                    // of snapping.
                    transform.rotation = Quaternion.Slerp(transform.rotation, newRot, 3 * Time.deltaTime);
                }
                else
                {
                    // The point is reached: head for the next one. Once MovePointNo equals the array
                    // length, the path ends and the chase below takes over.
                    if (++MovePointNo != FlyMovingPoints.Length)
                    {
                        DestinationPoint = FlyMovingPoints[MovePointNo];
                    }
                }
            }
            else
            {
                // Chases only while farther than 2.5 units and this enemy has not caught the
                // player.
                if (Player != null && Vector3.Distance(transform.position, Player.transform.position) > 2.5 && !playerdied)
                {
                    // Aims 1.05 units below the player's position.
                    transform.position = Vector3.MoveTowards(transform.position, Player.transform.position + new Vector3(0, -1.05f, 0), speed * Time.deltaTime); //Oyunculuza doğru gitmesi
                    var newRot = Quaternion.LookRotation(Player.transform.position - transform.position);
                    transform.rotation = Quaternion.Slerp(transform.rotation, newRot, 3 * Time.deltaTime);
                }
                else
                {
                    if (Player != null)
                    {
                        // An active player means this enemy made the catch: it hides the player
                        // and aim, shows the dead-player object and back camera, and then heads
                        // for the first end point.
                        if (Player.activeInHierarchy)
                        {
                            if (!OnceEnd)
                            {
                                playerdied = true;
                                Player.SetActive(false);
                                GameManager.IsPlayerPick = true;
                                GameObject.Find("IndicatorCanvas").gameObject.SetActive(false);
                                Player.GetComponent<weaponselector>().showAIM(false);
                                DeadPlayer.SetActive(true);
                                BackCamera.SetActive(true);
                                DestinationPoint = FlyingEndMovingPoints[EndMovePoint];
                                OnceEnd = true;
                            }
                        }
                        else
                        {
                            // The player is already inactive, so only the exit route is taken.
                            if (!OnceEnd)
                            {
                                DestinationPoint = FlyingEndMovingPoints[EndMovePoint];
                                OnceEnd = true;
                            }
                        }
                    }
                    if (Vector3.Distance(transform.position, DestinationPoint.transform.position) > 1.5)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, DestinationPoint.transform.position, speed * Time.deltaTime);
                        var newRot = Quaternion.LookRotation(DestinationPoint.transform.position - transform.position);
                        transform.rotation = Quaternion.Slerp(transform.rotation, newRot, 3 * Time.deltaTime);
                    }
                    else
                    {
                        // Runs on every frame spent within 1.5 units of an end point. Because of
                        // the post-increment, the first arrival re-targets FE1 with EndMovePoint
                        // 1, and the next frame targets FE2. After the last point,
                        // DestinationPoint stays put, so this block repeats each frame.
                        DeadPlayer.transform.parent = null;

                        BackCamera.SetActive(false);
                        StartCoroutine(CameraNullFnc());

                        DeadPlayerCamera.SetActive(true);

                        // Checked first so that repeated arrivals add at most one Rigidbody.
                        if (!DeadPlayer.GetComponent<Rigidbody>())
                        {
                            DeadPlayer.AddComponent<Rigidbody>();
                        }

                        if (EndMovePoint != FlyingEndMovingPoints.Length)
                        {
                            DestinationPoint = FlyingEndMovingPoints[EndMovePoint++];
                        }
                    }
                }
            }
        }
        else
        {
            // The Rigidbody added below marks death as handled, so the rest of this block runs
            // once.
            if (gameObject.GetComponent<Rigidbody>())
                return;

            MyAnimator.SetTrigger("Death");
            gameObject.AddComponent<Rigidbody>().mass = 25;
            MyAudioSource.clip = DeadClip;
            MyAudioSource.Play();

            if (OffScreenIndicator)
            {
                OffScreenIndicator.RemoveIndicator(transform);
            }

            transform.tag = "Dead";

            HealthImage.fillAmount = 0;

            Canvas.SetActive(false);

            // Levels 17 and 19 skip kill counting and the spawn list.
            if (PlayerPrefs.GetInt("Level") != 17 && PlayerPrefs.GetInt("Level") != 19)
            {
                // The counter is only decremented while nonzero, so it never goes negative here.
                if (dinoSpawnManager.FlyDinoKill != 0)
                {
                    GameManager.DinoKilled++;
                    dinoSpawnManager.FlyDinoKill--;
                    dinoSpawnManager.KillTextSettingMainFnc();
                }

                dinoSpawnManager.DinoSpawnList.Remove(gameObject);

                dinoSpawnManager.CheckGameIsFailed();
            }
        }
    }

    /// <summary>
    /// Reports the objective as complete when no flying-enemy kills remain; on levels 17 and 19 it
    /// returns the stored value unchanged.
    /// </summary>
    public bool checkDinoStatus()
    {
        if (PlayerPrefs.GetInt("Level") != 17 && PlayerPrefs.GetInt("Level") != 19)
        {
            if (dinoSpawnManager.FlyDinoKill == 0)
            {
                MyObjectiveComplete = true;
            }
            else
            {
                MyObjectiveComplete = false;
            }
        }
        return MyObjectiveComplete;
    }

    /// <summary>
    /// After 1.75 seconds, detaches the death camera, sets the global player-died flag, and
    /// destroys the root object of everything tagged DinoE.
    /// </summary>
    IEnumerator CameraNullFnc()
    {
        yield return new WaitForSeconds(1.75f);
        DeadPlayerCamera.transform.parent = null;

        playercontroller.PlayerDied = true;

        foreach (GameObject item in GameObject.FindGameObjectsWithTag("DinoE"))
        {
            Destroy(item.transform.root.gameObject);
        }
    }

    /// <summary>
    /// After death, the added Rigidbody lets the body fall; touching Terrain removes the whole
    /// object.
    /// </summary>
    void OnCollisionEnter(Collision Col)
    {
        if (Col.collider.tag == "Terrain") // Duvar e çarptığı zaman onu öldürüyor
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// No clamping: Health can go negative, and Update handles the death on its next frame.
    /// </summary>
    public void Damage(float damage)
    {
        Health = Health - damage; // Düşmana hasar verme alanı
    }

    public void LastShotType(int shottype)
    {
        ShotType = shottype;
    }

    /// <summary>
    /// Shows or hides the health canvas, which Start hides initially and death hides again.
    /// </summary>
    public void ShowCanvas(bool show)
    {
        Canvas.SetActive(show);
    }
}
