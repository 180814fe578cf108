using UnityEngine;
using ControlFreak2;

/// <summary>
/// On the player's root: turns the player left and right from the look axis at the saved
/// "Sensitivity".
/// </summary>
public class playerrotate : MonoBehaviour {

	float sensitivity;

	void Start () {
		sensitivity = PlayerPrefs.GetFloat("Sensitivity");
	}

	void Update () {
		transform.Rotate(0, CF2Input.GetAxis("Mouse X") * sensitivity, 0);
	}
}
