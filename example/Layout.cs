// What the scene files are made of: small builders for laid-out objects, and the one place that gives
// every script's unassigned inspector references named blank objects, as a scene's serialized data would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static class Lay
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        Place(go, parent, active, tag);
        return go;
    }

    public static GameObject Ui(string name, Transform parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        Place(go, parent, active, tag);
        return go;
    }

    static void Place(GameObject go, Transform parent, bool active, string tag)
    {
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
    }

    public static GameObject At(this GameObject go, float x, float y, float z) { go.transform.position = new Vector3(x, y, z); return go; }

    /// <summary>A new object holding the component T (a UI object for UI components).</summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        bool ui = typeof(Graphic).IsAssignableFrom(typeof(T)) || typeof(Selectable).IsAssignableFrom(typeof(T));
        return (ui ? Ui(name, parent, active) : Obj(name, parent, active)).AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>A button whose OnClick runs the given calls, as the scene's buttons do.</summary>
    public static Button Button(string name, Transform parent, UnityAction onClick = null, bool active = true)
    {
        Button b = Add<Button>(name, parent, active);
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static Slider Slider(string name, Transform parent, float min = 0f, float max = 1f, float value = 0f)
    {
        Slider s = Add<Slider>(name, parent);
        s.minValue = min; s.maxValue = max; s.value = value;
        return s;
    }

    public static BoxCollider Box(GameObject go, float size, bool trigger = false)
    {
        BoxCollider c = go.AddComponent<BoxCollider>();
        c.size = Vector3.one * size;
        c.isTrigger = trigger;
        return c;
    }

    public static AudioClip Clip(string name, float length = 1f) { return AudioClip.Blank(name, length); }
    public static AnimationClip Anim(string name, float length = 1f) { return AnimationClip.Blank(name, length); }
    public static Sprite Sprite(string name) { return new Sprite { name = name }; }
    public static GameObject Prefab(GameObject go) { return Engine.MakePrefab(go); }

    /// <summary>An animation event: the function sent to the object at second "at" of the state's clip.</summary>
    public static void Event(GameObject go, string state, string function, float at, float repeat = 0f, string unless = null)
    {
        ClipEvent e = go.AddComponent<ClipEvent>();
        e.state = state; e.unless = unless; e.function = function; e.at = at; e.repeat = repeat;
    }

    /// <summary>Fields ("Type.field") that the scene leaves empty because the script sets them itself: FillAll skips them.</summary>
    public static readonly HashSet<string> None = new HashSet<string>();

    /// <summary>
    /// Gives each game script's unassigned inspector fields what a scene's data would: empty arrays and
    /// strings, new serializable objects, a named blank object for a missing GameObject (inactive) or
    /// component (active), a blank asset for a missing clip, sprite or material, and for a field of a
    /// game script's type the one in the scene.
    /// </summary>
    public static void FillAll()
    {
        Assembly game = typeof(MainMenu).Assembly;
        foreach (GameObject go in Engine.AllObjects())
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (mb.GetType().Assembly == game) Fill(mb);
    }

    static void Fill(MonoBehaviour mb)
    {
        Assembly game = typeof(MainMenu).Assembly;
        for (Type t = mb.GetType(); t.Assembly == game; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (f.IsNotSerialized || f.GetValue(mb) != null || None.Contains(t.Name + "." + f.Name)) continue;
                Type ft = f.FieldType;
                object v = null;
                if (ft == typeof(string)) v = "";
                else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (typeof(IList).IsAssignableFrom(ft)) v = Activator.CreateInstance(ft);
                else if (ft == typeof(GameObject)) v = Obj(f.Name, mb.transform, false);
                else if (ft == typeof(Transform)) v = Obj(f.Name, mb.transform).transform;
                else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == game)
                    v = Engine.SceneObjects().Concat(Engine.AllObjects()).Select(g => g.GetComponent(ft)).FirstOrDefault(c => c != null);
                else if (typeof(Component).IsAssignableFrom(ft))
                {
                    bool ui = typeof(Graphic).IsAssignableFrom(ft) || typeof(Selectable).IsAssignableFrom(ft) || ft == typeof(RectTransform);
                    GameObject holder = ui ? Ui(f.Name, mb.transform) : Obj(f.Name, mb.transform);
                    v = ft == typeof(RectTransform) ? holder.transform : holder.AddComponent(ft);
                    if (v is Camera) ((Camera)v).enabled = false;
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(ft))
                {
                    UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(ft);
                    o.name = f.Name;
                    v = o;
                }
                else if (ft.IsClass && ft.IsSerializable && ft.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(ft);
                if (v != null) f.SetValue(mb, v);
            }
    }
}
