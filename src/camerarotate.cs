using UnityEngine;
using ControlFreak2;

/// <summary>
/// On the main camera: turns the view up and down from the look axis at the saved "Sensitivity",
/// and takes the weapons' recoil kicks.
/// </summary>
public class camerarotate : MonoBehaviour {

	public float minimumX = -60;
	public float maximumX = 60;

	float sensitivity;
	float recoilkick;

	void Start () {
		sensitivity = PlayerPrefs.GetFloat("Sensitivity");
	}

	void Update () {
		// The pitch is read back from the transform each frame, so turns made elsewhere are kept.
		float rotationX = transform.localEulerAngles.x;
		if (rotationX > 180) {
			rotationX -= 360;
		}
		rotationX = Mathf.Clamp(rotationX - CF2Input.GetAxis("Mouse Y") * sensitivity - recoilkick, minimumX, maximumX);
		recoilkick = 0;
		transform.localEulerAngles = new Vector3(rotationX, transform.localEulerAngles.y, transform.localEulerAngles.z);
	}

	/// <summary>
	/// Tips the view up by recoil degrees on the next frame.
	/// </summary>
	public void dorecoil (float recoil) {
		recoilkick += recoil;
	}
}
