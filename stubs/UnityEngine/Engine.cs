// Stand-in for Unity's player loop (the engine itself is not here): object registry, Awake/OnEnable/
// Start/Update/LateUpdate/FixedUpdate/OnGUI, coroutines, Invoke, Destroy, Instantiate and scene loads.
// The host (example/) registers the scenes and calls Step(); nothing here is part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal interface ITicking { void FrameTick(); void FixedTick(); }

    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Component> ticking = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;
        static int pendingScene = -1;
        /// <summary>
        /// Unity's AsyncOperation reports partial progress while loading and also has
        /// allowSceneActivation, priority and a completed event. Here only isDone and progress
        /// exist. Progress stays at 0 until the end of the Step in which the requested scene is
        /// loaded, and then jumps straight to 1 (see the pending-scene block at the end of Step).
        /// </summary>
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        internal static Scene activeScene;

        /// <summary>Where Debug output goes; the host prints it.</summary>
        public static Action<string> Output = Console.WriteLine;
        public const float FrameTime = 1f / 60f;

        class InvokeCall { public MonoBehaviour mb; public string name; public float time, repeat; }

        public static void RegisterScene(int buildIndex, string name, Action layout) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, layout); }
        public static int SceneCount { get { return scenes.Count; } }
        internal static string SceneName(int index) { return scenes.ContainsKey(index) ? scenes[index].Key : null; }

        /// <summary>Marks a laid-out object (and its children) as a prefab: outside the scene, no messages.</summary>
        public static GameObject MakePrefab(GameObject go) { go.prefab = true; return go; }

        /// <summary>Every live object, prefabs included.</summary>
        public static IEnumerable<GameObject> AllObjects() { return objects.Where(o => !o.destroyed).ToList(); }

        public static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => !o.destroyed && !o.IsPrefab).ToList(); }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component c)
        {
            if (c is ITicking) ticking.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (!loading && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabledFlag && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
        }

        static void WakeTree(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (loading || go.IsPrefab) return;
            foreach (Transform t in go.transform.SelfAndDescendants())
            {
                bool below = true;
                for (Transform p = t; p != go.transform; p = p.parent) below &= p.gameObject.activeSelfFlag;
                if (!below) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive) Wake(mb);
                    else
                    {
                        if (mb.enabledFlag && mb.awoken) Call(mb, "OnDisable");
                        StopCoroutines(mb, c => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || loading) return;
            if (value) Wake(mb);
            else if (mb.awoken) Call(mb, "OnDisable");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methods[key] = m;
            return m;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            object[] args = null;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 1)
            {
                object a = arg;
                if (a != null && !ps[0].ParameterType.IsInstanceOfType(a) && a is IConvertible) a = Convert.ChangeType(a, ps[0].ParameterType);
                args = new object[] { a };
            }
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator && (name == "Start" || withArg)) StartCoroutine(mb, (IEnumerator)r, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool any = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) any |= Call(mb, name, value, true);
            return any;
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = mb, root = routine, method = method };
            c.stack.Push(routine);
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == mb && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static bool Waiting(Coroutine c)
        {
            object w = c.wait;
            if (w == null) return false;
            if (w is WaitForSeconds) return Time.time < ((WaitForSeconds)w).until;
            if (w is Coroutine) return !((Coroutine)w).done;
            if (w is AsyncOperation) return !((AsyncOperation)w).isDone;
            return false;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (Waiting(c)) return;
                c.wait = null;
                IEnumerator e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) ((WaitForSeconds)y).until = Time.time + ((WaitForSeconds)y).seconds;
                c.wait = y;
                c.resumeFrame = Time.frameCount + 1;
                return;
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            invokes.Add(new InvokeCall { mb = mb, name = name, time = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.mb == mb && (name == null || i.name == name)); }
        internal static bool IsInvoking(MonoBehaviour mb, string name) { return invokes.Any(i => i.mb == mb && (name == null || i.name == name)); }

        // ---- destroy and instantiate ----
        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                bool active = go.activeInHierarchy;
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, active && t.gameObject.activeInHierarchy);
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                DestroyComponent(comp, comp.gameObject.activeInHierarchy);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !mb.destroyed)
            {
                if (active && mb.enabledFlag && mb.awoken) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
                behaviours.Remove(mb);
            }
            ticking.Remove(c);
            c.destroyed = true;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CopyTree(src, null, map, made);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (GameObject g in made) objects.Add(g);
            foreach (Component c in map.Values.OfType<Component>()) if (c is ITicking) ticking.Add(c);
            foreach (MonoBehaviour mb in map.Values.OfType<MonoBehaviour>()) behaviours.Add(mb);
            if (!loading && copy.activeInHierarchy) WakeTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
        {
            GameObject go = new GameObject(true);
            go.name = src.name; go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            made.Add(go);
            foreach (Component c in src.components)
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.go = go;
                go.components.Add(n);
                map[c] = n;
            }
            Transform tr = go.transform, st = src.transform;
            tr.localPos = st.localPos; tr.localRot = st.localRot; tr.localScl = st.localScl;
            tr.parentT = parent;
            if (parent != null) parent.children.Add(tr);
            foreach (Transform child in st.children) CopyTree(child.gameObject, tr, map, made);
            return go;
        }

        static readonly Type[] bookkeeping = { typeof(Object), typeof(Component), typeof(Transform), typeof(MonoBehaviour) };

        /// <summary>
        /// Unity's Instantiate leaves a field whose type it cannot serialize at the clone's own
        /// initial value. CopyValue instead hands such values (a Dictionary, or a class not marked
        /// Serializable or without a parameterless constructor) to the clone as the same reference,
        /// so clone and original share them. A serializable object is recreated here with its
        /// runtime type, where Unity without SerializeReference would use the field's declared
        /// type.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour) ((Behaviour)to).enabledFlag = ((Behaviour)from).enabledFlag;
            for (Type t = from.GetType(); t != null && !bookkeeping.Contains(t) && t != typeof(Behaviour); t = t.BaseType)
                CopyObjectFields(t, from, to, map);
        }

        static void CopyObjectFields(Type t, object from, object to, Dictionary<Object, Object> map)
        {
            bool engineType = t.Assembly == typeof(Object).Assembly;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsNotSerialized || f.IsInitOnly) continue;
                if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (depth > 8 || v is Delegate) return v;
            Array a = v as Array;
            if (a != null)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return n;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(type);
                foreach (object x in (IList)v) n.Add(CopyValue(x, map, depth + 1));
                return n;
            }
            if (type.IsClass && type.IsSerializable && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object n = Activator.CreateInstance(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType) CopyObjectFields(t, v, n, map);
                return n;
            }
            return v;
        }

        // ---- scenes ----
        internal static void RequestLoad(int index, AsyncOperation op)
        {
            pendingScene = index;
            if (op != null) pendingOps.Add(op);
        }

        /// <summary>Loads a scene at once: destroys every object not kept by DontDestroyOnLoad and lays out the new one.</summary>
        public static void LoadScene(int index)
        {
            if (!scenes.ContainsKey(index)) { Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings"); return; }
            foreach (GameObject go in objects.Where(o => o.transform.parentT == null && !o.transform.root.gameObject.keep).ToList()) DestroyNow(go);
            activeScene = new Scene(index, scenes[index].Key);
            Time.levelLoadTime = Time.time;
            loading = true;
            try { scenes[index].Value(); }
            finally { loading = false; }
            foreach (GameObject go in objects.Where(o => o.transform.parentT == null && !o.IsPrefab && !o.keep).ToList()) WakeTree(go);
        }

        /// <summary>Drops every object, coroutine and invoke, and resets time (for a fresh start).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parentT == null).ToList()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); ticking.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            pendingScene = -1; pendingOps.Clear();
            Time.Reset();
        }

        // ---- the frame ----
        static List<MonoBehaviour> Live() { return behaviours.Where(b => !b.destroyed && b.isActiveAndEnabled).ToList(); }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Live()) if (!mb.destroyed && mb.isActiveAndEnabled && mb.started) Call(mb, message);
        }

        /// <summary>Plays one frame of 1/60 s.</summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            foreach (MonoBehaviour mb in Live()) if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time && Time.fixedDeltaTime > 0)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixed = true;
                Each("FixedUpdate");
                foreach (Component c in ticking.ToList()) if (!c.destroyed && c.gameObject.activeInHierarchy) ((ITicking)c).FixedTick();
                Physics.Step();
                Time.inFixed = false;
            }
            Each("Update");
            foreach (Component c in ticking.ToList()) if (!c.destroyed && c.gameObject.activeInHierarchy) ((ITicking)c).FrameTick();
            foreach (InvokeCall i in invokes.Where(x => x.time <= Time.time).OrderBy(x => x.time).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
                if (!i.mb.destroyed) Call(i.mb, i.name);
            }
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.resumeFrame <= Time.frameCount) Advance(c);
            Each("LateUpdate");
            Camera.RenderPass();
            // Unity calls OnGUI several times per frame, once for each GUI event such as layout
            // and repaint. This loop calls it once per frame.
            Each("OnGUI");
            ControlFreak2.CF2Input.EndFrame();
            // Unity finishes queued destruction before rendering. Here it runs after
            // Camera.RenderPass and OnGUI, so an object destroyed during Update is still rendered
            // and still gets LateUpdate and OnGUI that frame.
            foreach (var d in destroyQueue.Where(x => x.Value <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
                foreach (AsyncOperation op in pendingOps) { op.progress = 1f; op.isDone = true; }
                pendingOps.Clear();
            }
        }

        /// <summary>Plays the given seconds of frames at 60 frames per second.</summary>
        public static void Play(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Step();
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int resumeFrame;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    /// <summary>
    /// Unlike Unity's AsyncOperation, this has no allowSceneActivation, priority or completed
    /// event. Progress never takes an intermediate value.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
