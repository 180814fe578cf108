/*
 * Drives GUIAnimFREE bars from UI button events keyed by string, and each move includes the bar's
 * children. Left and right slide one side bar in while the other slides out. Down and closeSetting
 * show and hide the settings bar, and up shows the menu bar.
 */
using UnityEngine;

public class DemoSceneScript : MonoBehaviour
{
    public GUIAnimFREE leftbar;
    public GUIAnimFREE rightbar;
    public GUIAnimFREE settingBar;
    public GUIAnimFREE menuBar;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // Place this function as an event in the UI Buttons
    public void OnButtonClick(string doAction)
    {
        switch (doAction)
        {
            case "left":
                // The two side bars swap, so at most one of them is moved in by these cases.
                leftbar.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren); rightbar.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                break;
            case "right":
                rightbar.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren); leftbar.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                break;
            case "down":
                settingBar.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                break;
            case "closeSetting":
                settingBar.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                break;
            case "up":
                menuBar.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                break;
        }
    }
}
