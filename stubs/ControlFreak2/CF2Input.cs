// Stand-in for the ControlFreak2 touch-controls asset's CF2Input: the on-screen buttons and axes
// as the game reads them. The host sets them from typed commands (SetButton, SetAxis). GetButtonDown
// and GetButtonUp are true from a press/release until the end of the next Update pass: the
// engine's frame loop calls EndFrame() after each Update pass to clear them.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string name)
        {
            return held.Contains(name);
        }

        public static bool GetButtonDown(string name)
        {
            return down.Contains(name);
        }

        public static bool GetButtonUp(string name)
        {
            return up.Contains(name);
        }

        public static float GetAxis(string name)
        {
            float value;
            axes.TryGetValue(name, out value);
            return value;
        }

        /// <summary>Host side: the button is pressed (down true) or released (down false).</summary>
        public static void SetButton(string name, bool down)
        {
            if (down)
            {
                if (held.Add(name))
                    CF2Input.down.Add(name);
            }
            else if (held.Remove(name))
                up.Add(name);
        }

        /// <summary>Host side: the axis keeps this value until set again.</summary>
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>Called by the frame loop after each Update pass: ends this frame's Down/Up.</summary>
        public static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }
}
