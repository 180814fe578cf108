/*
 * Shows one of three panels, chosen by a string passed from a UI button event; unknown strings do
 * nothing.
 */
using UnityEngine;

public class DemoSceneAnimations : MonoBehaviour
{
    public GameObject LevelComplete;
    public GameObject objective;
    public GameObject gift;

    // Place this function as an event in the UI Buttons
    public void OnButtonClick(string doAction)
    {
        switch (doAction)
        {
            case "LevelComplete":
                this.LevelComplete.SetActive(true);
                // Re-sends Awake by message to the panel's scripts, with no error if none handles
                // it.
                this.LevelComplete.SendMessage("Awake", SendMessageOptions.DontRequireReceiver);
                break;
            case "objective":
                objective.SetActive(true);
                break;
            case "gift":
                gift.SetActive(true);
                break;
        }
    }
}
