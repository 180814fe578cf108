// Stands in for the animation events of the art that is not here (Unity fires them from the clips):
// the layouts put one ClipEvent on an object for each event its clips would send.
using UnityEngine;

/// <summary>
/// An animation event of the art that is not here: while the object's Animator or Animation is in the state
/// (a played state, or a bool parameter until a state is played by name; none named: the default state while
/// the object is active) and not in "unless", the function is sent to the object at the clip's second "at",
/// and again every "repeat" seconds as the clip loops.
/// </summary>
public class ClipEvent : MonoBehaviour
{
    public string state, unless, function;
    public float at, repeat;
    float t;

    bool In(string s)
    {
        Animator a = GetComponent<Animator>();
        Animation n = GetComponent<Animation>();
        return a != null && a.enabled && (a.current == s || a.current == null && a.GetBool(s)) || n != null && n.enabled && n.current == s;
    }

    int Count(float x) { return x < at ? 0 : repeat > 0 ? 1 + (int)((x - at) / repeat) : 1; }

    void OnEnable() { t = 0; }

    void Update()
    {
        if (state != null && !In(state) || unless != null && In(unless)) { t = 0; return; }
        float was = t;
        t += Time.deltaTime;
        if (Count(t) > Count(was)) SendMessage(function);
    }
}
