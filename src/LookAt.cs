using UnityEngine;

public class LookAt : MonoBehaviour {

	public GameObject Player;
	
	// Use this for initialization
	void Start () {

		// If no object is named FPCamera, Update does nothing.
		Player = GameObject .Find ("FPCamera");

	}
	
	// Update is called once per frame
	void Update () {
	
		// Copies the camera's rotation instead of facing its position, so it stays parallel to the
		// view.
		if(Player != null)
		transform.LookAt(transform.position+ Player .transform.rotation * Vector3.forward,
			Player .transform.rotation * Vector3.up);
  
	
		
	}
}
