/*
 * Drives a camera that trails a bullet and handles that bullet's impact. While Bullet and Camera
 * are set, each frame eases the camera toward RotatePoint when the shared static Rotation flag is
 * on, and unparents it once it is within 13 units of Target. A hit on a "DinoE" object wakes the
 * hit root's animation, applies lethal damage, spawns Blood, and turns off the Manager's
 * TimeManager and the camera's MotionBlur. RotationFalse clears Rotation after 0.9 seconds when
 * run as a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;
using UnityEngine.AI;

public class ActionCamMovement : MonoBehaviour
{
	public GameObject Camera;
	public GameObject Bullet;
	public GameObject Blood;
	public GameObject Target;
    public Quaternion CameraLastRotation;
    public Vector3 CamerLastPosition;
    public static bool Rotation;
    public Transform RotatePoint;

void Start()
	{
		
	}

    void Update()
    {
        if (Bullet != null && Camera != null)
        {

            if (Rotation)
            {
                // The factor 2.5 * deltaTime closes that fraction of the remaining gap each frame,
                // about 4% at 60 fps, so the camera slows as it nears RotatePoint.
                Camera.transform.rotation = Quaternion.Lerp(Camera.transform.rotation, RotatePoint.rotation, 2.5f * Time.deltaTime);
                Camera.transform.position = Vector3.Lerp(Camera.transform.position, RotatePoint.position, 2.5f * Time.deltaTime);
            }

            if (Vector3.Distance(Camera.transform.position, Target.transform.position) < 13)
            {
                // Unparenting leaves the camera where it is, so it stops moving with the bullet.
                Camera.transform.parent = null;

            }
        }
    }
    IEnumerator RotationFalse()
    {
        
        yield return new WaitForSeconds(0.9f);
        Rotation = false;
    }

    void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "DinoE")
		{
			other.transform.root.gameObject.GetComponent<Animator>().enabled = true;
			// FlyDino is enabled only for roots without a NavMeshAgent.
			if(!other.transform.root.GetComponent<NavMeshAgent>())
			{
				other.transform.root.GetComponent<FlyDino>().enabled = true;
			}
            other.gameObject.GetComponent<ApplyDemage>().ApplyDemageToParent(10000.0f);
            Instantiate(Blood,transform.position,Quaternion.identity);
            GameObject.Find("Manager").GetComponent<TimeManager>().enabled = false;
            Camera.GetComponent<MotionBlur>().enabled = false;
		}

		// This check runs on every collision, not only on "DinoE" hits.
		if (Vector3.Distance(transform.position, Target.transform.position) < 1)
		{
			Destroy(gameObject);
		}
	}
}
