/*
 * Handles a stationary predator that stays in its Idle animation, shows its health on a bar and
 * switches to the infrared material the way the moving dino does, but never moves or attacks.
 * Start only gathers components and scene objects. When Health reaches zero, Update runs a
 * one-time death sequence that disables hit colliders, plays DeadClip, and reports to
 * DinoSpawnManager before the delayed Destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class PredatorStillScript : MonoBehaviour
{
    [HideInInspector]
    public bool DeathOnce;
    [HideInInspector]
    public bool InAttack;
    [HideInInspector]
    public bool Once;
    [HideInInspector]
    public bool OnceMaterial;

    public bool IsInfraredDino;

    [HideInInspector]
    public Animator MyAnimator;
    [HideInInspector]
    public Transform Player;                   

    /// <summary>
    /// Unlike the moving dino, 0 here means the kill never counts toward velicoKill.
    /// </summary>
    public int ShotTypeToKilled;
    public int ShotType;

    public float Health;
    public float StartHealth;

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
    public GameObject HeadShotSprite;
    public GameObject InfraredHead;
    public Image HealthImage;

    void Start()
    {
        MyAudioSource = GetComponent<AudioSource>();
        Once = InAttack = DeathOnce = false;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        MyAnimator = GetComponent<Animator>();
        OffScreenIndicator = GameObject.Find("IndicatorCanvas").GetComponent<Greyman.OffScreenIndicator>();
        dinoSpawnManager = GameObject.Find("Manager").GetComponent<DinoSpawnManager>();
        StartHealth = Health;
        MyAnimator.SetBool("Idle", true);

        Canvas.SetActive(false);


    }
    void Update()
    {
        if (Health > 0)
        {
            HealthImage.fillAmount = Health / StartHealth;
            // While infrared is on the material is reassigned every frame, and OnceMaterial makes
            // the switch back happen only after infrared was applied.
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
        }
        else
        {
            // These two calls run on every frame after death, before the DeathOnce check.
            ShowCanvas(false);
            HeadShotSprite.SetActive(false);
            if (DeathOnce)
                return;

            // The 4-second delay lets the Death animation and DeadClip play before the object is
            // removed.
            MyAnimator.SetTrigger("Death");
            Destroy(gameObject, 4f);
            transform.tag = "Dead";

            if (OffScreenIndicator)
            {
                OffScreenIndicator.RemoveIndicator(transform);
            }


            MyAudioSource.clip = DeadClip;
            MyAudioSource.Play();
            HealthImage.fillAmount = 0;
            if (IsInfraredDino)
            {
                InfraredHead.SetActive(false);
            }
            // Disabling these colliders stops the body from receiving further collisions and
            // raycasts.
            foreach (ApplyDemage item in GetComponentsInChildren<ApplyDemage>())
            {
                item.gameObject.GetComponent<Collider>().enabled = false;
            }
            // Only a matching shot type counts, and only against velicoKill, which never goes
            // below zero. The list removal and manager checks below run whether or not the kill
            // counted.
            if (ShotTypeToKilled != 0)
            {
                if (ShotType == ShotTypeToKilled)
                {
                    GameManager.DinoKilled++;
                    if (dinoSpawnManager.velicoKill != 0)
                    {
                        dinoSpawnManager.velicoKill--;
                    }
                }
            }
            dinoSpawnManager.DinoSpawnList.Remove(gameObject);
            dinoSpawnManager.CheckGameIsFailed();
            dinoSpawnManager.KillTextSettingMainFnc();
            // Restores the default material in case infrared was on when the dino died.
            transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = DefaultMaterial;

            DeathOnce = true;
        }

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

}
