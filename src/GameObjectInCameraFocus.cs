using UnityEngine;

public class GameObjectInCameraFocus : MonoBehaviour
{
    public bool visiableObject;
    private float timeToWait = 8.0f;
    public Renderer rend;

    public float timePass;
    int countedFrame = -1;
    void Start()
    {
        if (PlayerPrefs.GetInt("MGLevel") == 1)
        {
            timeToWait = 5.0f;
        }
        else if (PlayerPrefs.GetInt("MGLevel") == 4)
        {
            timeToWait = 5.0f;
        }
        rend = GetComponent<Renderer>();
    }
    /// <summary>
    /// Runs only while some camera renders this object, so time counts only when visible, once a
    /// frame however many cameras render it.
    /// </summary>
    private void OnWillRenderObject()
    {
        if (countedFrame == Time.frameCount)
        {
            return;
        }
        countedFrame = Time.frameCount;
        timePass += Time.deltaTime;
        if (timePass >= timeToWait)
        {
            print("visible");
            print(gameObject.name + " is being rendered by " + Camera.current.name + " at " + Time.time);

            // After the wait (5 s on MGLevel 1 or 4, else 8 s), starts following and removes
            // itself so it fires once.
            FocusCameraScript.focusCameraScript.startFollow = true;

            Destroy(this);
        }
        else
        {
            print("Invisible");
        }
    }
}
