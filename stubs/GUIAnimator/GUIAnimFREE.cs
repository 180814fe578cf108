// Stand-in for the GUI Animator FREE asset: MoveIn/MoveOut set the panel's moved-in state at once
// (there is no tweening here); SelfAndChildren applies it to the GUIAnimFREE panels below too.
using GUIAnimSystemFREE;
using UnityEngine;

public class GUIAnimFREE : MonoBehaviour
{
    public bool movedIn;

    public void MoveIn(eGUIMove howToMove)
    {
        Move(true);
    }

    public void MoveOut(eGUIMove howToMove)
    {
        Move(false);
    }

    void Move(bool into)
    {
        movedIn = into;
        foreach (GUIAnimFREE anim in GetComponentsInChildren<GUIAnimFREE>())
            anim.movedIn = into;
    }
}

namespace GUIAnimSystemFREE
{
    public enum eGUIMove { SelfAndChildren }
}
