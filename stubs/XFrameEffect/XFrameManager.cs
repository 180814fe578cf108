// Stand-in for the XFrameEffect asset's XFrameManager: where and how large the FPS box is, and
// currentFPS measured from the frames that really ran (frames counted over about half a second
// of unscaled time).
using UnityEngine;

namespace XFrameEffect
{
    public enum XFRAME_FPS_LOCATION { TopLeftCorner, TopRightCorner, BottomLeftCorner, BottomRightCorner }

    public class XFrameManager : MonoBehaviour
    {
        public static XFrameManager instance;
        public XFRAME_FPS_LOCATION fpsLocation;
        public int fpsFontSize = 20;
        public int currentFPS;

        float elapsed;
        int frames;

        void Awake()
        {
            instance = this;
        }

        void Update()
        {
            elapsed += Time.unscaledDeltaTime;
            frames++;
            if (elapsed >= 0.5f)
            {
                currentFPS = (int)System.Math.Round(frames / elapsed);
                elapsed = 0;
                frames = 0;
            }
        }
    }
}
