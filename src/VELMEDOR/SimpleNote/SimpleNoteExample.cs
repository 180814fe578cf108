/*
 * Marks three serialized fields with HelpBox notes of the default, Info and Error types; the Error
 * text is wrapped in newlines.
 */
using UnityEngine;

namespace VELMEDOR.SimpleNote
{
    /// <summary>
    /// Simple Note Example 
    /// </summary>
    [SimpleNote]
    public class SimpleNoteExample : MonoBehaviour
    {
        [HelpBox("This is simple Note")]
        public int speed;
        [HelpBox("This is simple Note with Info type", MessageType.Info)]
        public float height;
        [HelpBox("\nThis is simple note with Error Type\n", MessageType.Error)]
        public string isThisError;
    }
}
