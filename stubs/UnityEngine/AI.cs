// Stand-in for Unity's UnityEngine.AI, plain: a NavMeshAgent walks straight towards its destination
// at its speed each frame (no navmesh), turning to face where it walks.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour, ITicking
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 velocity { get; private set; }
        Vector3 target;
        bool hasTarget;

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set { target = value; hasTarget = true; }
        }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public float remainingDistance { get { return hasTarget ? Vector3.Distance(transform.position, target) : 0f; } }

        void ITicking.FrameTick()
        {
            velocity = Vector3.zero;
            if (!enabled || isStopped || !hasTarget) return;
            Vector3 pos = transform.position;
            if (Vector3.Distance(pos, target) <= 0.01f) return;
            // A straight line at full speed, with no acceleration or avoidance; Unity's agent
            // follows a navmesh path and accelerates.
            Vector3 next = Vector3.MoveTowards(pos, target, speed * Time.deltaTime);
            Vector3 step = next - pos;
            transform.position = next;
            if (Time.deltaTime > 0) velocity = step / Time.deltaTime;
            Vector3 flat = new Vector3(step.x, 0, step.z);
            if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
        }
        void ITicking.FixedTick() { }
    }
}
