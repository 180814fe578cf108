using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour
{

	void Start()
	{
		StartCoroutine(MainMenuLoad());
	}

	IEnumerator MainMenuLoad ()
	{
		// Two-second splash, then build index 1 loads.
		yield return new WaitForSeconds (2);
		Application.LoadLevelAsync (1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
