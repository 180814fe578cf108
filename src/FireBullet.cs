using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The bullet camera of the final kill, on each sniper weapon: raycastfire sets TargerHitPoint and
/// calls ActionCamFireInit, which launches the projectile with its camera towards the hit point in
/// slow motion. ActionCamMovement ends both when the projectile hits the animal.
/// </summary>
public class FireBullet : MonoBehaviour {

	/// <summary>
	/// The projectile: ActionCamMovement, a Rigidbody without gravity and its camera with MotionBlur.
	/// </summary>
	public GameObject ActionCamBullet;
	public Transform FirePoint;
	public float BulletSpeed = 40f;

	[HideInInspector]
	public GameObject TargerHitPoint;

	public void ActionCamFireInit () {
		Vector3 direction = TargerHitPoint.transform.position - FirePoint.position;
		GameObject bullet = Instantiate(ActionCamBullet, FirePoint.position, Quaternion.LookRotation(direction));
		ActionCamMovement actionCam = bullet.GetComponent<ActionCamMovement>();
		actionCam.Target = TargerHitPoint;
		ActionCamMovement.Rotation = true;
		actionCam.StartCoroutine("RotationFalse");
		bullet.GetComponent<Rigidbody>().velocity = direction.normalized * BulletSpeed;
		actionCam.Camera.GetComponent<MotionBlur>().enabled = true;
		GameObject.Find("Manager").GetComponent<TimeManager>().enabled = true;
	}
}
