// The start: stands where the Unity editor's Play button stands. It registers the build list, lays out
// the scene to start at, plays frames at 60 per second of game time and reads typed commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ControlFreak2;
using Greyman;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
        if (!string.IsNullOrEmpty(data)) Application.persistentDataPath = data;
        Host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Host.Command(line)) break;
        PlayerPrefs.Save();
        TimeServer.TimeServerHost.Stop();
        return 0;
    }
}

public static class Host
{
    /// <summary>Registers the build list and opens the scene at the given build index.</summary>
    public static void Start(int buildIndex)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(buildIndex);
    }

    /// <summary>Runs one typed command; false on quit.</summary>
    public static bool Command(string line)
    {
        string[] p = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return true;
        try
        {
            switch (p[0])
            {
                case "wait": Engine.Play(float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                case "click": if (p.Length == 2) Press(p[1]); else Click(p[1], p[2], p.Length > 3 ? p[3] : null); break;
                case "type": Type(p[1], line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries).Skip(2).FirstOrDefault() ?? ""); break;
                case "press": CF2Input.SetButton(p[1], true); break;
                case "release": CF2Input.SetButton(p[1], false); break;
                case "axis":
                    string[] a = line.Trim().Split(' ');
                    CF2Input.SetAxis(string.Join(" ", a, 1, a.Length - 2), float.Parse(a[a.Length - 1], System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "aim": Aim(p[1]); break;
                case "show": Engine.Output(Show(p.Length > 1 ? p[1] : null)); break;
                case "prefs": Engine.Output(string.Join("\n", PlayerPrefs.All().Select(x => x.Key + " = " + x.Value))); break;
                case "quit": return false;
                default: Engine.Output("unknown command: " + p[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            Engine.Output("usage: wait S | click OBJECT [METHOD [ARG]] | type OBJECT TEXT | press NAME | release NAME | axis NAME VALUE | aim OBJECT | show [OBJECT] | prefs | quit");
        }
        return true;
    }

    /// <summary>Finds an active object by name, or by a path "Root/Child" under it (the child may be inactive:
    /// a panel that a button opens with SetActive).</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject go = GameObject.Find(parts[0]);
        if (go == null || parts.Length == 1) return go;
        Transform t = go.transform.Find(parts[1]);
        return t == null ? null : t.gameObject;
    }

    /// <summary>What a UI button's OnClick does: calls the public method on the object's component, or on
    /// the object itself (SetActive).</summary>
    public static void Click(string objectName, string method, string arg)
    {
        GameObject go = Find(objectName);
        if (go == null) { Engine.Output("no active object " + objectName); return; }
        foreach (object mb in go.GetComponents<MonoBehaviour>().Append<object>(go))
        {
            MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] a = arg == null ? null : new object[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
            try { m.Invoke(mb, a); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Engine.Output("no method " + method + " on " + objectName);
    }

    /// <summary>A tap on the object's Button: its OnClick runs when the button is interactable.</summary>
    public static void Press(string objectName)
    {
        GameObject go = Find(objectName);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null) Engine.Output("no active button " + objectName);
        else if (!button.interactable) Engine.Output(objectName + " is not interactable");
        else button.onClick.Invoke();
    }

    /// <summary>What the player enters: drags a slider to the value, or types the text into an input
    /// field and leaves it (onEndEdit).</summary>
    public static void Type(string objectName, string text)
    {
        GameObject go = Find(objectName);
        Slider slider = go == null ? null : go.GetComponent<Slider>();
        InputField field = go == null ? null : go.GetComponent<InputField>();
        if (slider != null) slider.value = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        else if (field == null) Engine.Output("no slider or input field " + objectName);
        else { field.text = text; field.onEndEdit.Invoke(text); }
    }

    /// <summary>Turns the player and its camera to face the object, as the player's drag does.</summary>
    public static void Aim(string objectName)
    {
        GameObject target = Find(objectName);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Camera cam = Camera.main;
        if (target == null || player == null || cam == null) { Engine.Output("cannot aim at " + objectName); return; }
        Vector3 d = target.transform.position - cam.transform.position;
        player.transform.root.rotation = Quaternion.LookRotation(new Vector3(d.x, 0, d.z));
        cam.transform.rotation = Quaternion.LookRotation(d);
    }

    /// <summary>The active objects under the named one (all when omitted), with what they show.</summary>
    public static string Show(string objectName)
    {
        StringBuilder sb = new StringBuilder();
        if (objectName != null)
        {
            GameObject go = Find(objectName);
            if (go == null || !go.activeInHierarchy) return "no active object " + objectName;
            Show(go.transform, 0, sb);
        }
        else
            foreach (GameObject go in Engine.SceneObjects().Where(g => g.transform.parent == null && g.activeInHierarchy)) Show(go.transform, 0, sb);
        return sb.ToString().TrimEnd();
    }

    static void Show(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        sb.Append(new string(' ', depth * 2)).Append(t.name);
        if (t.tag != "Untagged") sb.Append(" [").Append(t.tag).Append(']');
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        Slider slider = t.GetComponent<Slider>();
        if (slider != null) sb.Append(" slider=").Append(slider.value.ToString("0.##")).Append('/').Append(slider.maxValue.ToString("0.##"));
        Image image = t.GetComponent<Image>();
        if (image != null && (image.fillAmount < 1f || image.type == Image.Type.Filled)) sb.Append(" fill=").Append(image.fillAmount.ToString("0.##"));
        if (image != null && image.sprite != null) sb.Append(" sprite=").Append(image.sprite.name);
        Button button = t.GetComponent<Button>();
        if (button != null && !button.interactable) sb.Append(" (not interactable)");
        OffScreenIndicator indicator = t.GetComponent<OffScreenIndicator>();
        if (indicator != null) sb.Append(" indicators: ").Append(string.Join(", ", indicator.targets.Select(x => x == null ? "(destroyed)" : x.name)));
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, sb);
    }
}
