/*
 * Holds the gameplay UI helpers. It sets the music volume from the saved Music preference, makes a
 * second health slider follow the first after a half-second delay, and spawns short-lived popups
 * under MainPanel for cash and drop-item rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MGGamePlayManager : MonoBehaviour {

    
	public Slider PlayerHealthSlider;
	public Slider PlayerHealthSlider2;
    public GameObject CashText;
    public GameObject MainPanel;
    public GameObject DropItem;
    public GameObject Money;
    public Text cashText;
    public Text DropItemCashText;
    public AudioSource MusicAudioSource;
    public AudioSource SoundAudioSource;

	MGDinoSpawnManager mGDinoSpawnManager;

	// Use this for initialization
	void Start ()
    {
        // ignoreListenerVolume keeps the music at its own saved volume, whatever the
        // AudioListener's volume is.
        MusicAudioSource.ignoreListenerVolume = true;
        MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");
        mGDinoSpawnManager = FindObjectOfType<MGDinoSpawnManager>();
    }
	
	// Update is called once per frame
	void Update () {

	}

    void UpdateText()
    {    
    }

	public void HealthSliderValueChangeFnc()
	{
		StartCoroutine (ChangeSliderValue ());
	}

	IEnumerator ChangeSliderValue()
	{
		yield return new WaitForSeconds (0.5f);
	    PlayerHealthSlider2.value = PlayerHealthSlider.value;
	}

    public void MakeCash()
    {
        GameObject popup = Instantiate(CashText);
        cashText = popup.GetComponentInChildren<Text>();
        // Shows + 1 or + 2, since the int maximum is exclusive. The number is for display only and
        // is not added to any total here.
        cashText.text = "+ " + Random.Range(1, 3);
        // worldPositionStays false keeps the prefab's local layout under the panel.
        popup.transform.SetParent(MainPanel.transform, false);
        Destroy(popup, 3.4f);
    }

    public void MakeDropItemFnc()
    {

        GameObject popup = Instantiate(DropItem);
        DropItemCashText = popup.GetComponentInChildren<Text>();
        DropItemCashText.text = "Drop Cash +" + mGDinoSpawnManager.DropItemReward;
        popup.transform.SetParent(MainPanel.transform, false);
        Destroy(popup, 2.22f);
    }

    public void ButtonclickSound()
    {
        SoundAudioSource.Play();
    }

}
