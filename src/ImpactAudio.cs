using UnityEngine;

public class ImpactAudio : MonoBehaviour
{

	AudioSource myaudio;

	public AudioClip [] impactSounds ; 

	void Awake(){

		myaudio = GetComponent<AudioSource> () ;

	}


	void OnCollisionEnter (Collision collision) {

		if (collision.relativeVelocity.magnitude > 2 && !myaudio.isPlaying){

			// Slot 0 holds the last clip played and is skipped, so no clip plays twice in a row; a
			// lone clip wraps back to slot 0.
			int randIndex = Random.Range(1, impactSounds.Length) % impactSounds.Length;

			myaudio.clip = impactSounds[randIndex];

			myaudio.pitch = 0.9f + 0.1f * Random.value;

			myaudio.PlayOneShot (myaudio.clip);

			impactSounds[randIndex] = impactSounds[0];
			impactSounds[0] = myaudio.clip;

		}

	}
}
