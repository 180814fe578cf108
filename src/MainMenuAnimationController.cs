/*
 * Slides every panel in Menu_panels, with its children, in or out together through the GUIAnimFREE
 * MoveIn and MoveOut calls; Start and Update are empty.
 */
using GUIAnimSystemFREE;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenuAnimationController : MonoBehaviour
{
    public GUIAnimFREE[] Menu_panels;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void loadMenu_Bars()
    {
        for (int i = 0; i < Menu_panels.Length; i++)
        {
            Menu_panels[i].MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        }

    }
    public void ResetMenu_Bars()
    {
        for (int i = 0; i < Menu_panels.Length; i++)
        {
            Menu_panels[i].MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        }

    }


}
