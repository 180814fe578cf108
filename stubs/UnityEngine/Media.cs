// Stand-in for Unity's rendering, audio and animation components. There is no renderer, sound or art
// here: cameras, renderers and materials keep their settings; clips are blank placeholders with a name
// and a length; Animator and Animation keep the state that the game sets and reads; an AudioSource
// is playing for its clip's length.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width = 1, height = 1; }
    public class Texture2D : Texture { }
    public class Sprite : Object { public Texture2D texture; }
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float range = 10f;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
        public float depth;
        public static Camera current { get; private set; }
        public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        public static Camera[] allCameras
        {
            get { return Engine.SceneObjects().SelectMany(g => g.components.OfType<Camera>()).Where(c => c.isActiveAndEnabled).ToArray(); }
        }

        internal bool Sees(Renderer r)
        {
            Vector3 d = r.transform.position - transform.position;
            // Visibility here is a cone test: the renderer's position must lie within farClipPlane
            // and within fieldOfView degrees of the camera's forward axis. Unity instead culls
            // each renderer's bounds against the camera's view frustum.
            return d.magnitude <= farClipPlane && Vector3.Angle(transform.forward, d) <= fieldOfView;
        }

        /// <summary>Each frame: OnWillRenderObject for the enabled renderers that an enabled camera sees.</summary>
        internal static void RenderPass()
        {
            foreach (Camera cam in allCameras.OrderBy(c => c.depth))
                foreach (Renderer r in Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Renderer>()).ToList())
                    if (r.enabled && !r.destroyed && r.gameObject.activeInHierarchy && cam.Sees(r))
                    {
                        current = cam;
                        Engine.Send(r.gameObject, "OnWillRenderObject", null);
                    }
            current = null;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
        /// <summary>A blank placeholder clip with a name and a length.</summary>
        public static AudioClip Blank(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour, ITicking
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public bool ignoreListenerVolume;
        float endsAt = -1f;
        bool played;
        /// <summary>The last clip started, by Play or PlayOneShot (for the host and tests).</summary>
        public AudioClip lastPlayed;

        public bool isPlaying { get { return played && enabled && gameObject.activeInHierarchy && (loop || Time.unscaledTime < endsAt); } }
        public float time { get { return isPlaying && clip != null ? (Time.unscaledTime - (endsAt - clip.length)) : 0f; } }
        public void Play()
        {
            if (clip == null) return;
            played = true; lastPlayed = clip;
            endsAt = Time.unscaledTime + clip.length / Math.Max(Math.Abs(pitch), 0.01f);
        }
        public void PlayOneShot(AudioClip c, float volumeScale = 1f)
        {
            if (c == null) return;
            lastPlayed = c;
            // The volumeScale argument is ignored here, whereas Unity scales the one-shot's
            // loudness by it. A one-shot only sets the end time if nothing is playing, so it never
            // shortens or lengthens a clip already running.
            if (!isPlaying) { played = true; endsAt = Time.unscaledTime + c.length; }
        }
        public void Stop() { played = false; }
        bool awoken;
        void ITicking.FrameTick() { if (!awoken && playOnAwake && enabled) Play(); awoken = true; }
        void ITicking.FixedTick() { }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public static AnimationClip Blank(string name, float length = 1f) { return new AnimationClip { name = name, length = length }; }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float time;
        public float length = 1f;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public AnimationClip[] clips = new AnimationClip[0];
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The state last played or faded to.</summary>
        public string current;
        float endsAt;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                {
                    // For a name that matches no clip, this stub creates and keeps a state of
                    // length 1. Unity returns null for a name that matches no clip.
                    AnimationClip c = clips.Concat(new[] { clip }).FirstOrDefault(x => x != null && x.name == name);
                    states[name] = s = new AnimationState { name = name, length = c != null ? c.length : 1f };
                }
                return s;
            }
        }
        public bool isPlaying { get { return current != null && Time.time < endsAt; } }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name)
        {
            AnimationState s = this[name];
            current = name;
            endsAt = Time.time + s.length / Math.Max(Math.Abs(s.speed), 0.01f);
            // This stub always returns true and plays even a name that matches no clip. Unity
            // returns false when there is no clip to play.
            return true;
        }
        /// <summary>
        /// Here fadeLength is ignored and the state switches at once, whereas Unity blends over
        /// fadeLength seconds.
        /// </summary>
        public void CrossFade(string name, float fadeLength = 0.3f) { Play(name); }
        public void Stop() { current = null; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public struct AnimatorClipInfo { public AnimationClip clip; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The state last played or faded to.</summary>
        public string current;
        public float speed = 1f;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        /// <summary>
        /// Parameters here drive nothing: a trigger or bool never moves the Animator to another
        /// state. Only Play and CrossFade change current, and they ignore layer, normalizedTime and
        /// transitionDuration.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = "trigger"; }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { current = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer = -1) { current = stateName; }
        /// <summary>The clip of the current state, or of the default state before any is played.</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new[] { new AnimatorClipInfo { clip = AnimationClip.Blank(current ?? "Default") } }; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = current }; }
        /// <summary>What the host prints: the current state and the parameters set.</summary>
        public override string ToString() { return (current ?? "-") + (parameters.Count > 0 ? " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)) : ""); }
    }
}
