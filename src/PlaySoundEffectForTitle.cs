using UnityEngine;

public class PlaySoundEffectForTitle : MonoBehaviour
{
	public FocusCameraScript focusCameraScript;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void PlaySoundEffect()
	{
		// focusCameraScript must be assigned; the sound is played there.
		focusCameraScript.PlayTitleSoundEffect();
	}
}
