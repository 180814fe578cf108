// Stand-in for the Greyman off-screen indicator asset: the component keeps the list of targets
// it points at (there is no screen to draw arrows on here); the host's `show` prints `targets`.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    public class OffScreenIndicator : MonoBehaviour
    {
        /// <summary>The tracked targets, in the order they were added.</summary>
        public List<Transform> targets = new List<Transform>();

        /// <summary>indicatorID picks the indicator's look, which has no art here.</summary>
        public void AddIndicator(Transform target, int indicatorID)
        {
            targets.Add(target);
        }

        public void RemoveIndicator(Transform target)
        {
            targets.RemoveAll(t => t == target);
        }
    }
}
