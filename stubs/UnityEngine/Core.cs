// Stand-in for Unity's UnityEngine core services: Time, Application, Screen, Debug, PlayerPrefs (kept in
// a file under Application.persistentDataPath), quality and render settings, the immediate-mode GUI box,
// and the Android bridge classes (which throw, as they do off Android).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float maximumDeltaTime = 0.3333333f;
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        internal static float levelLoadTime;
        internal static bool inFixed;
        static float frameDelta;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            frameDelta = Math.Min(dt, maximumDeltaTime) * timeScale;
            time += frameDelta;
        }
        internal static void Reset()
        {
            time = 0; unscaledTime = 0; fixedTime = 0; frameCount = 0; levelLoadTime = 0; frameDelta = 0;
            timeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        /// <summary>
        /// Always WindowsEditor here, whatever the machine; Unity reports the platform the game is
        /// actually running on, such as Android on a phone.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
        public static int targetFrameRate = -1;
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Fixed at a local-network connection here; Unity reports the device's current state,
        /// including NotReachable when offline.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>Folder of the saved PlayerPrefs; the host sets it (default: beside the program).</summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistentData");
        /// <summary>Ignored, as in the editor.</summary>
        public static void Quit() { Debug.Log("Application.Quit (ignored in the editor)"); }
        public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed fields that any code may set; in Unity, Screen.width and height are read-only and
        /// give the current window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class QualitySettings
    {
        public static int vSyncCount, antiAliasing, shadowCascades;
        public static float shadowDistance;
    }

    public static class RenderSettings
    {
        public static Color ambientLight = Color.gray;
        public static bool fog;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// The context object is ignored; Unity uses it to select that object in the editor when
        /// the message is clicked.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Engine.Output("Warning: " + message); }
        public static void LogError(object message) { Engine.Output("Error: " + message); }
        public static void LogException(Exception e)
        {
            // Only the first stack-trace line is kept, where Unity logs the whole trace.
            string where = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
            Engine.Output(e.GetType().Name + ": " + e.Message + "\n  " + where);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split(new[] { '\t' }, 3);
                        if (p.Length < 3) continue;
                        string v = Uri.UnescapeDataString(p[2]);
                        if (p[1] == "i") prefs[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[1] == "f") prefs[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
                        else prefs[p[0]] = v;
                    }
                return prefs;
            }
        }

        /// <summary>Forgets what is held in memory, so the next read comes from the file (another run).</summary>
        public static void Reload() { prefs = null; }

        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { Prefs.Remove(key); }
        public static void DeleteAll() { Prefs.Clear(); }
        public static IEnumerable<KeyValuePair<string, object>> All() { return Prefs.OrderBy(p => p.Key, StringComparer.Ordinal); }

        /// <summary>
        /// Only this writes the file; Unity also saves PlayerPrefs by itself when the application
        /// quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
                Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public int fontSize;
        public FontStyle fontStyle;
        public bool wordWrap, richText;
    }

    public static class GUI
    {
        static readonly Dictionary<string, string> drawn = new Dictionary<string, string>();
        /// <summary>The host prints what is drawn: a box is printed when its text at that place changes.</summary>
        public static void Box(Rect position, string text, GUIStyle style = null)
        {
            string key = position.ToString(), old;
            if (drawn.TryGetValue(key, out old) && old == text) return;
            drawn[key] = text;
            Engine.Output("[GUI.Box " + position + "] " + text);
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new Exception("AndroidJavaObject: no Java VM here (" + className + ")"); }
        protected AndroidJavaObject() { }
        public void Call(string methodName, params object[] args) { throw new Exception("AndroidJavaObject: no Java VM here"); }
        public T Call<T>(string methodName, params object[] args) { throw new Exception("AndroidJavaObject: no Java VM here"); }
        public T GetStatic<T>(string fieldName) { throw new Exception("AndroidJavaObject: no Java VM here"); }
        public void CallStatic(string methodName, params object[] args) { throw new Exception("AndroidJavaObject: no Java VM here"); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new Exception("AndroidJavaClass: no Java VM here (" + className + ")"); }
    }
}
