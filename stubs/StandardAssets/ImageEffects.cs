// Stand-in for Unity's Standard Assets camera image effects (UnityStandardAssets.ImageEffects).
// Nothing is rendered here, so each effect is just a behaviour that can be enabled or disabled.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour
    {
    }

    public class MotionBlur : MonoBehaviour
    {
    }

    public class CameraMotionBlur : MonoBehaviour
    {
    }
}
