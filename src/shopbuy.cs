/*
 * Grants in-game currency after an ad video. Each method passes two callbacks to ShowADVideo.
 */
using UnityEngine;

public class shopbuy : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

   public void AddDiamonds(int Gems) {
        // Only the first callback adds to TotalGems, the same key the wheel uses. The second
        // callback does nothing.
        SDK.GetInstence().ShowADVideo(() =>
        {
            PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") + Gems);

        }, () =>
        {
                

        });
        Debug.Log("看视频");
    }
    public void AddCashs(int Cash)
    {
        SDK.GetInstence().ShowADVideo(() =>
        {
        // Uses the key TotalCash, which differs from the TotalCoins key the wheel uses.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + Cash);

        }, () =>
        {

        });
        Debug.Log("看视频");
    }
}
