using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This Script is responsible for focusing on the target (Specific Dinousaur) and going back to Player
public class FocusCameraScript : MonoBehaviour
{
    public static FocusCameraScript focusCameraScript;
    public GameObject dinoInfoPanel;
    public GameObject controls;
    public GameObject mainCamera;
    public GameObject fireButton;
    public Camera weaponCamera;
    public float timeToCompleteAction = 0.3f;
    public float distanceToStop;
    public Transform target;              // this is the target to look at \ especific dinousaur
    bool rotate;
    bool backToStartPosition;
    Vector3 startPosition;
    Quaternion startRotation;
    public float timeScaleSpeed;
    public float rotateSpeed = 0.1f;
    public float hightIncrease;

    public bool startFollow = false;

    AudioSource audioSource;
    public AudioClip zoomIn;
    public AudioClip zoomOut;
    public AudioClip polygon;
    public AudioClip title;
    public AudioClip tapToContinue;

    GameObject parent;   // Camera parent

    private void Awake()
    {
        focusCameraScript = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        if(PlayerPrefs.GetInt("MGLevel") == 1 || PlayerPrefs.GetInt("MGLevel") == 4)
        {
            fireButton.SetActive(false);
        }
        else
        {
            // Only levels 1 and 4 use the focus camera.
            Destroy(gameObject);
        }

        Invoke("UpdateTarget", 2);
    }

    void DisablePlayerControls()
    {
        // Controls sit on the main camera and on its grandparent.
        mainCamera.gameObject.GetComponent<raycastfire>().enabled = false;
        mainCamera.gameObject.GetComponent<camerarotate>().enabled = false;
        mainCamera.transform.parent.parent.GetComponent<playerrotate>().enabled = false;
        mainCamera.transform.parent.parent.GetComponent<playercontroller>().enabled = false;
        mainCamera.transform.parent.parent.GetComponent<weaponselector>().enabled = false;
    }

    void EnablePlayerControls()
    {
        mainCamera.gameObject.GetComponent<raycastfire>().enabled = true;
        mainCamera.gameObject.GetComponent<camerarotate>().enabled = true;
        mainCamera.transform.parent.parent.GetComponent<playerrotate>().enabled = true;
        mainCamera.transform.parent.parent.GetComponent<playercontroller>().enabled = true;
        mainCamera.transform.parent.parent.GetComponent<weaponselector>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            //set the dromo prime as the look at target
            if (PlayerPrefs.GetInt("MGLevel") == 1)
            {
                // Reapplied every frame on level 1 so the dinosaur keeps these movement and attack
                // values while in focus.
                target.GetComponent<MGWalikingDinoAI>().MyMovNum = 1;
                target.GetComponent<MGWalikingDinoAI>().MyAttackNum = 3;
                target.GetComponent<MGWalikingDinoAI>().MovePointNo = 1;
            }
        }

        if (startFollow)
        {
            // startFollow stays true until a dinosaur is found, so this retries every frame.
            UpdateTarget();

            if (target != null)
            {
                audioSource.PlayOneShot(zoomIn);

                // Disable other Cameras Used
                DisablePlayerControls();

                weaponCamera.enabled = false;

                // capture Parent
                parent = transform.parent.gameObject;

                // enable this Camera
                gameObject.GetComponent<Camera>().enabled = true;

                // Remove Parent
                transform.parent = null;

                // capture Step Back Position
                startPosition = transform.position;

                // capture the Original Rotation 
                startRotation = transform.rotation;

                // Disable controls
                controls.SetActive(false);

                // start moving the Camera towards Specific Dinousaur 
                StartCoroutine(LerpFromTo(transform.position, target.transform.position, timeToCompleteAction));

                // Make sure Only do this Once
                startFollow = false;

                // change time scale to clow down the action
                Time.timeScale = timeScaleSpeed;
            }
        }

        if (rotate)
        {
            dinoInfoPanel.SetActive(true);
        }
    }
    void LookAtTarget()
    {
        mainCamera.transform.LookAt(target);

        StopAllCoroutines();

        // Time.timeScale is 1 here, so this delay is 0.1 real seconds.
        Invoke("DestroyObject", 0.1f);
    }
    void DestroyObject()
    {
        fireButton.SetActive(true);
        EnablePlayerControls();
        Destroy(gameObject);
    }


    // at the End of Look at deactivate All things and reamin on Specific dinousaur
    void ReturnToStartPosition()
    {
        rotate = false;
        // Nearly freezes the scene while the info panel is up; the camera coroutines use unscaled
        // time and are unaffected.
        Time.timeScale = 0.002f;
    }

    public void GoBackToPlayer()
    {
        
        audioSource.PlayOneShot(tapToContinue);

        audioSource.PlayOneShot(zoomOut);

        // Reset Timing to Normal
        Time.timeScale = timeScaleSpeed;

        dinoInfoPanel.GetComponent<Animator>().SetBool("close", true);

        backToStartPosition = true;

        // Interpolate it Position Back
        StartCoroutine(LerpFromTo(transform.position, startPosition, (timeToCompleteAction / 2)));
    }

    // Do the Interpolation And Show Dinousaur Info in Target position
    IEnumerator LerpFromTo(Vector3 pos1, Vector3 pos2, float duration)   // pos1 is start pos and pos2 end pos
    {
        if (backToStartPosition)
        {
            // Return path; unscaled time keeps the fly-back running at real speed while
            // Time.timeScale is still slowed.
            for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
            {
                // Blends from the current rotation each frame, so the factor compounds toward
                // startRotation.
                transform.rotation = Quaternion.Lerp(transform.rotation, startRotation, rotateSpeed * t / duration);

                transform.position = Vector3.Lerp(pos1, pos2, t / duration);
                yield return 0;
            }

            // Normal time returns only after the camera is back in place.
            Time.timeScale = 1f;

            gameObject.GetComponent<Camera>().enabled = false;

            // Re-attach to the parent captured when the focus started.
            gameObject.transform.parent = parent.transform;

            controls.SetActive(true);

            weaponCamera.enabled = true;

            dinoInfoPanel.SetActive(false);
            transform.position = pos2;

            LookAtTarget();

            yield break;
        }

        // Aim once at the start position of the target; rotation stays fixed during the approach.
        transform.LookAt(pos2);

        for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
        {
            if(Vector3.Distance(target.transform.position, transform.position) <= distanceToStop)
            {
                // Invoke runs on scaled time, so the real delay stretches; with timeScaleSpeed 0.1
                // this waits 0.2 game seconds, about 2 real seconds.
                Invoke("ReturnToStartPosition", 2 * timeScaleSpeed);

                RotateAroundTarget();

                audioSource.PlayOneShot(polygon);
                
                rotate = true;
                // This stops the approach coroutine itself, so the camera stays at its current
                // distance from the dinosaur.
                StopAllCoroutines();
            }

            // The start point rises every frame, so the camera climbs as it closes in instead of
            // flying straight.
            pos1.y += hightIncrease;
            transform.position = Vector3.Lerp(pos1, pos2, t / duration);
            yield return 0;
        }
        // Reached only if the duration ends before coming within distanceToStop.
        transform.position = pos2;
    }

    void RotateAroundTarget()
    {
        if (target != null)
        {
            transform.RotateAround(target.position, new Vector3(0, 1, 0), -90 * rotateSpeed * Time.unscaledDeltaTime);
        }
    }

    void UpdateTarget()
    {
        // Takes the first active NavMeshAgent found as the dinosaur; returns null when none exists
        // yet.
        UnityEngine.AI.NavMeshAgent agent = GameObject.FindObjectOfType<UnityEngine.AI.NavMeshAgent>();
        target = agent != null ? agent.gameObject.transform : null;

        // Re-Run this Script until Dinousaur is Found
        if (target == null)
        {
            Invoke("UpdateTarget", 1f);
            return;
        }
        else if(PlayerPrefs.GetInt("MGLevel") == 1)
        {
            //set the dromo prime as the look at target

            target.GetComponent<MGWalikingDinoAI>().MyMovNum = 1;
            target.GetComponent<MGWalikingDinoAI>().MyAttackNum = 3;
            target.GetComponent<MGWalikingDinoAI>().MovePointNo = 1;
        }

        target.GetComponentInChildren<Renderer>().gameObject.AddComponent<GameObjectInCameraFocus>();
        // Cancels every pending Invoke on this script, including the retry scheduled in Start and
        // any earlier retries.
        CancelInvoke();
    }

    public void PlayTitleSoundEffect()
    {
        audioSource.PlayOneShot(title);
    }
}
