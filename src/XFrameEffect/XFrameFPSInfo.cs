/*
 * Draws the FPS value from XFrameManager.instance as a yellow bold label with immediate-mode GUI,
 * in the editor as well as at runtime. The corner comes from fpsLocation, and the font size scales
 * with screen height.
 */
using UnityEngine;

namespace XFrameEffect
{
    /// <summary>
    /// Shows the current FPS as a GUI box in a screen corner.
    /// </summary>
    [ExecuteInEditMode]
    public class XFrameFPSInfo : MonoBehaviour
    {
        /// <summary>
        /// Static, so all instances share it. It is built on the first OnGUI call, and alignment
        /// and fontSize are set again on every call.
        /// </summary>
        private static GUIStyle boxStyle;
        void OnGUI()
        {
            XFrameManager sceneCtrl = XFrameManager.instance;

            // Nothing is drawn until a manager instance exists.
            if (sceneCtrl == null)
            {
                return;
            }
            if (boxStyle == null)
            {
                boxStyle = new GUIStyle();
                boxStyle.normal.textColor = Color.yellow;
                boxStyle.fontStyle = FontStyle.Bold;
                boxStyle.wordWrap = false;
                boxStyle.richText = false;
            }
            Rect rect;
            switch (sceneCtrl.fpsLocation)
            {

                case XFRAME_FPS_LOCATION.TopLeftCorner:
                // Any value not listed falls back to the top-left corner.
                default:
                    rect = new Rect(5, 5, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleLeft;
                    break;
                case XFRAME_FPS_LOCATION.TopRightCorner:
                    // A 50-pixel-wide box placed at width - 55 leaves the same 5-pixel margin that
                    // the left side uses.
                    rect = new Rect(Screen.width - 55, 5, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleRight;
                    break;
                case XFRAME_FPS_LOCATION.BottomLeftCorner:
                    rect = new Rect(5, Screen.height - 35, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleLeft;

                    break;
                case XFRAME_FPS_LOCATION.BottomRightCorner:
                    rect = new Rect(Screen.width - 55, Screen.height - 35, 50, 30);
                    boxStyle.alignment = TextAnchor.MiddleRight;
                    break;
            }

            // This is 1 at a 1080-pixel height. At 2160 it is 2, so a font size of 40 draws at
            // 80.
            float scale = Screen.height / 1080f;
            // The cast truncates, so 25 at a height of 810 gives 18.75 and then 18.
            boxStyle.fontSize = (int)(sceneCtrl.fpsFontSize * scale);
            GUI.Box(rect, sceneCtrl.currentFPS + "", boxStyle);

        }
    }
}
