// Stand-in for Unity's physics, plain: box and sphere colliders as axis-aligned shapes in world space,
// raycasts and overlaps against them, rigidbodies that integrate velocity and forces, and
// OnTriggerEnter/OnCollisionEnter for pairs that start to overlap (one of them with a Rigidbody).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every query gathers the colliders of active scene objects anew, Raycast keeps the nearest
    /// hit within maxDistance and the layer mask, Overlap handles sphere–sphere, sphere–box and
    /// box–box, and Step keeps last tick's overlapping pairs in touching so that each pair's enter
    /// message goes out only once.
    /// </summary>
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    [Serializable]
    public struct LayerMask
    {
        int mask;
        public int value { get { return mask; } set { mask = value; } }
        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int i) { LayerMask m = new LayerMask(); m.mask = i; return m; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual bool Hit(Ray ray, out float distance, out Vector3 normal) { distance = 0; normal = Vector3.zero; return false; }
        internal virtual Vector3 Center { get { return transform.position; } }
        internal virtual Vector3 Extents { get { return Vector3.zero; } }
        internal virtual float Radius { get { return -1f; } }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 Center { get { return transform.TransformPoint(center); } }
        internal override Vector3 Extents
        {
            get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)) / 2f; }
        }
        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 min = Center - Extents, max = Center + Extents;
            // A ray that starts inside the box hits it here at distance 0 with a zero normal,
            // while in Unity a raycast does not detect a collider that contains the ray's origin.
            float tmin = 0f, tmax = float.MaxValue;
            normal = Vector3.zero; distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-8f) { if (o < min[i] || o > max[i]) return false; continue; }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                float sign = -1f;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; sign = 1f; }
                if (t1 > tmin) { tmin = t1; normal = Vector3.zero; normal[i] = sign; }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            distance = tmin;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        internal override Vector3 Center { get { return transform.TransformPoint(center); } }
        internal override float Radius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        internal override Vector3 Extents { get { return Vector3.one * Radius; } }
        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 oc = ray.origin - Center;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - Radius * Radius;
            float disc = b * b - c;
            distance = 0; normal = Vector3.zero;
            if (disc < 0) return false;
            float t = -b - (float)Math.Sqrt(disc);
            // As with the box, an origin inside the sphere gives a hit at distance 0 here, where
            // Unity reports no hit on that collider.
            if (t < 0) t = 0;
            if (-b + Math.Sqrt(disc) < 0) return false;
            distance = t;
            normal = (ray.GetPoint(t) - Center).normalized;
            return true;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public class Rigidbody : Component, ITicking
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        Vector3 force;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force) force += f;
            else if (mode == ForceMode.Acceleration) force += f * mass;
            else if (mode == ForceMode.Impulse) velocity += f / mass;
            else velocity += f;
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        /// <summary>
        /// The position is ignored, so no torque is added, unlike Unity, where a force applied off
        /// the centre of mass also turns the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 f, Vector3 position, ForceMode mode = ForceMode.Force) { AddForce(f, mode); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            // upwardsModifier lowers the centre for the direction only; the falloff and radius use the real centre.
            Vector3 d = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            float dist = Vector3.Distance(transform.position, explosionPosition);
            if (explosionRadius > 0 && dist > explosionRadius) return;
            float falloff = explosionRadius > 0 ? 1f - Math.Min(1f, dist / explosionRadius) : 1f;
            AddForce((d.magnitude > 1e-5f ? d.normalized : Vector3.up) * explosionForce * falloff, mode);
        }

        void ITicking.FrameTick() { }
        /// <summary>
        /// Only the position moves: angularVelocity is never applied and nothing stops the body at
        /// other colliders, while Unity rotates the body and resolves contacts.
        /// </summary>
        void ITicking.FixedTick()
        {
            float dt = Time.fixedDeltaTime;
            if (isKinematic) { force = Vector3.zero; return; }
            velocity += force / mass * dt;
            if (useGravity) velocity += Physics.gravity * dt;
            velocity *= Math.Max(0f, 1f - drag * dt);
            transform.position += velocity * dt;
            force = Vector3.zero;
        }
    }

    public class Rigidbody2D : Component, ITicking
    {
        public float angularVelocity;
        public float angularDrag = 0.05f;
        void ITicking.FrameTick() { }
        void ITicking.FixedTick()
        {
            float dt = Time.fixedDeltaTime;
            angularVelocity *= Math.Max(0f, 1f - angularDrag * dt);
            transform.Rotate(0, 0, angularVelocity * dt);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = -5;
        static readonly HashSet<string> touching = new HashSet<string>();

        static IEnumerable<Collider> All()
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in All())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d; Vector3 n;
                if (!c.Hit(ray, out d, out n) || d > maxDistance || (found && d >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = d, normal = n, point = ray.GetPoint(d) };
                found = true;
            }
            return found;
        }
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { RaycastHit h; return Raycast(ray, out h, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, maxDistance, layerMask); }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return All().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(c, position, Vector3.one * radius, radius)).ToArray();
        }

        static bool Overlap(Collider a, Vector3 center, Vector3 extents, float radius)
        {
            if (a.Radius >= 0 && radius >= 0) return Vector3.Distance(a.Center, center) <= a.Radius + radius;
            if (a.Radius >= 0 || radius >= 0)
            {
                Vector3 sc = a.Radius >= 0 ? a.Center : center, bc = a.Radius >= 0 ? center : a.Center, be = a.Radius >= 0 ? extents : a.Extents;
                float r = a.Radius >= 0 ? a.Radius : radius;
                Vector3 closest = new Vector3(Mathf.Clamp(sc.x, bc.x - be.x, bc.x + be.x), Mathf.Clamp(sc.y, bc.y - be.y, bc.y + be.y), Mathf.Clamp(sc.z, bc.z - be.z, bc.z + be.z));
                return Vector3.Distance(closest, sc) <= r;
            }
            Vector3 d = a.Center - center, e = a.Extents + extents;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
        }

        /// <summary>
        /// Unity also raises OnTriggerStay/Exit and OnCollisionStay/Exit, which this stub never
        /// sends.
        /// </summary>
        internal static void Step()
        {
            List<Collider> all = All().ToList();
            HashSet<string> now = new HashSet<string>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || a.transform.root == b.transform.root) continue;
                    if (!Overlap(a, b.Center, b.Extents, b.Radius)) continue;
                    string key = a.id + ":" + b.id;
                    now.Add(key);
                    if (touching.Contains(key)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Deliver(a, "OnTriggerEnter", b);
                        Deliver(b, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Vector3 rel = (ra == null ? Vector3.zero : ra.velocity) - (rb == null ? Vector3.zero : rb.velocity);
                        Deliver(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = rel });
                        Deliver(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = -rel });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Deliver(Collider to, string message, object arg)
        {
            if (to.destroyed) return;
            Engine.Send(to.gameObject, message, arg);
            Rigidbody rb = to.attachedRigidbody;
            if (rb != null && rb.gameObject != to.gameObject) Engine.Send(rb.gameObject, message, arg);
        }
    }
}
