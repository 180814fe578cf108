using UnityEngine;

public class playrandomsound : MonoBehaviour {
	private AudioSource myaudio;
	public AudioClip[] Sounds;
	void  Start (){
		myaudio = GetComponent<AudioSource>();
		// Upper bound is exclusive, so slot 0, holding the previous clip, is skipped; a lone clip
		// wraps back to slot 0.
		var rand = Random.Range(1, Sounds.Length) % Sounds.Length;
		myaudio.clip = Sounds[rand];
        myaudio.pitch = 0.9f + 0.1f * Random.value;
        myaudio.PlayOneShot (myaudio.clip);
		Sounds[rand] = Sounds[0];
		Sounds[0] = myaudio.clip;
	}
}
