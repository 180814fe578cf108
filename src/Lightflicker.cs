/*
 * Flickers the attached light each frame by sampling Perlin noise along time, mapped between the
 * minimum and maximum intensity.
 */
using UnityEngine;

public class Lightflicker : MonoBehaviour {

	public float minFlickerIntensity = .5f;
	public float maxFlickerIntensity = 2.5f;
	Light mylight;
	float randomintensity;
	// Use this for initialization
	void Start () {

		// A random noise row for each light keeps lights out of step.
		randomintensity = Random .Range(0f,6f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		float flickValue = Mathf .PerlinNoise (randomintensity,Time .time );
		mylight  = GetComponent <Light >();

		mylight.intensity  = Mathf .Lerp (minFlickerIntensity ,maxFlickerIntensity ,flickValue);
	
	}
	

}
