// Stand-in for the Unity engine's physics (Physics, colliders, Rigidbody, ConstantForce, Ray, RaycastHit); not the engine itself.
// A plain fixed step: forces and velocities integrate, trigger overlaps of world-axis boxes and
// spheres (swept for moving bodies) are sent as OnTriggerEnter, raycasts hit solid colliders. No
// collision response between solid colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public struct Ray
    {
        public Vector3 origin;
        private Vector3 dir;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
        public Vector3 direction { get { return dir; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public Transform transform { get { Rigidbody rb = rigidbody; return rb != null ? rb.transform : collider != null ? collider.transform : null; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 HalfExtents() { return Vector3.zero; }
        internal virtual float Radius() { return -1f; } // < 0: a box
        internal Vector3 WorldCenter() { return transform.TransformPoint(LocalCenter); }
        internal bool Live { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1f, 1f, 1f);
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 HalfExtents()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override float Radius()
        {
            Vector3 s = transform.lossyScale;
            return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }
        internal override Vector3 HalfExtents() { float r = Radius(); return new Vector3(r, r, r); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity = Vector3.zero;
        public Vector3 angularVelocity = Vector3.zero; // radians per second, world axes
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public float drag;
        public RigidbodyConstraints constraints;
        internal Vector3 accel = Vector3.zero;   // applied as accel * dt at the next step

        public void AddForce(Vector3 force)
        {
            accel += force / mass;
        }

        internal bool Frozen(RigidbodyConstraints c) { return (constraints & c) != 0; }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force = Vector3.zero;
        public Vector3 relativeForce = Vector3.zero; // in the object's own axes
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b)); ignored.Add((b, a));
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            List<RaycastHit> hits = Cast(ray, maxDistance);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            // Hits come back sorted nearest first here, whereas Unity's RaycastAll gives them in
            // no guaranteed order.
            return Cast(ray, maxDistance).ToArray();
        }

        // Hits on live solid colliders, nearest first; a ray starting inside a collider doesn't hit it.
        static List<RaycastHit> Cast(Ray ray, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            Vector3 o = ray.origin, d = ray.direction;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                // Trigger colliders are always skipped here, whereas Unity's raycasts hit triggers
                // by default, since Physics.queriesHitTriggers starts out true.
                if (!c.Live || c.isTrigger) continue;
                Vector3 ctr = c.WorldCenter();
                float r = c.Radius(), t;
                if (r >= 0f)
                {
                    Vector3 m = o - ctr;
                    float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - r * r, disc = b * b - q;
                    if (q <= 0f || b > 0f || disc < 0f) continue;
                    t = -b - (float)Math.Sqrt(disc);
                }
                else
                {
                    Vector3 h = c.HalfExtents();
                    float[] oc = { o.x - ctr.x, o.y - ctr.y, o.z - ctr.z }, dc = { d.x, d.y, d.z }, hc = { h.x, h.y, h.z };
                    float tEnter = float.NegativeInfinity, tExit = float.PositiveInfinity;
                    int axis = -1;
                    bool miss = false;
                    for (int i = 0; i < 3 && !miss; i++)
                    {
                        if (Math.Abs(dc[i]) < 1e-9f) { miss = Math.Abs(oc[i]) > hc[i]; continue; }
                        float t1 = (-hc[i] - oc[i]) / dc[i], t2 = (hc[i] - oc[i]) / dc[i];
                        if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                        if (t1 > tEnter) { tEnter = t1; axis = i; }
                        tExit = Math.Min(tExit, t2);
                        miss = tEnter > tExit;
                    }
                    if (miss || axis < 0 || tEnter < 0f) continue;
                    t = tEnter;
                }
                if (t > maxDistance) continue;
                hits.Add(new RaycastHit { point = o + d * t, distance = t, collider = c });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        // Drops the overlaps of a pooled object's colliders, so it can enter again when reused.
        internal static void Forget(GameObject go)
        {
            var mine = new HashSet<Collider>(go.GetComponentsInChildren<Collider>(true));
            touching.RemoveWhere(p => mine.Contains(p.Item1) || mine.Contains(p.Item2));
            foreach (Rigidbody rb in go.GetComponentsInChildren<Rigidbody>(true)) { rb.accel = Vector3.zero; }
        }

        internal static void Step(float dt)
        {
            // Integrate: the displacement of each body this step is kept for the sweep.
            var moved = new Dictionary<Rigidbody, Vector3>();
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (!rb.gameObject.activeInHierarchy) continue;
                if (rb.isKinematic) { rb.accel = Vector3.zero; continue; }
                Vector3 a = rb.accel;
                ConstantForce cf = rb.GetComponent<ConstantForce>();
                if (cf != null && cf.enabled) a += (cf.force + rb.transform.rotation * cf.relativeForce) / rb.mass;
                if (rb.useGravity) a += gravity;
                Vector3 v = rb.velocity + a * dt;
                rb.accel = Vector3.zero;
                if (rb.drag > 0f) v *= Math.Max(0f, 1f - rb.drag * dt);
                if (rb.Frozen(RigidbodyConstraints.FreezePositionX)) v.x = 0f;
                if (rb.Frozen(RigidbodyConstraints.FreezePositionY)) v.y = 0f;
                if (rb.Frozen(RigidbodyConstraints.FreezePositionZ)) v.z = 0f;
                rb.velocity = v;
                Vector3 w = rb.angularVelocity;
                if (rb.Frozen(RigidbodyConstraints.FreezeRotationX)) w.x = 0f;
                if (rb.Frozen(RigidbodyConstraints.FreezeRotationY)) w.y = 0f;
                if (rb.Frozen(RigidbodyConstraints.FreezeRotationZ)) w.z = 0f;
                rb.angularVelocity = w;
                if (v != Vector3.zero) { rb.transform.position += v * dt; moved[rb] = v * dt; }
                if (w != Vector3.zero) rb.transform.rotation = Quaternion.Euler(w.x * dt * Mathf.Rad2Deg, w.y * dt * Mathf.Rad2Deg, w.z * dt * Mathf.Rad2Deg) * rb.transform.rotation;
            }

            // Trigger overlaps: pairs that start to overlap this step get OnTriggerEnter, earliest first.
            var cols = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>()) if (c.Live) cols.Add(c);
            var shape = new (Vector3 ctr, Vector3 half, float r, Vector3 d)[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                Rigidbody rb = cols[i].attachedRigidbody;
                shape[i] = (cols[i].WorldCenter(), cols[i].HalfExtents(), cols[i].Radius(),
                    rb != null && moved.TryGetValue(rb, out Vector3 d) ? d : Vector3.zero);
            }
            var now = new HashSet<(Collider, Collider)>();
            var enters = new List<(float t, Collider a, Collider b)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Only one of the two has to be a trigger and no Rigidbody is needed, whereas
                    // Unity sends no trigger messages unless at least one collider of the pair has
                    // a Rigidbody.
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || ignored.Contains((a, b))) continue;
                    float t = Sweep(shape[i], shape[j]);
                    if (t < 0f) continue;
                    now.Add((a, b)); now.Add((b, a));
                    if (!touching.Contains((a, b))) enters.Add((t, a, b));
                }
            // Only entering is reported: pairs that drop out of this set get no OnTriggerExit, and
            // lasting overlaps get no OnTriggerStay, both of which Unity sends.
            touching = now;
            enters.Sort((p, q) => p.t.CompareTo(q.t));
            foreach (var e in enters)
            {
                // A handler may have pooled or disabled one of them meanwhile (a bullet hits once).
                if (!e.a.Live || !e.b.Live) { touching.Remove((e.a, e.b)); touching.Remove((e.b, e.a)); continue; }
                e.a.gameObject.SendMessage("OnTriggerEnter", e.b);
                e.b.gameObject.SendMessage("OnTriggerEnter", e.a);
            }
        }

        // Earliest fraction of the step (0..1) at which the two shapes overlap, or -1. The relative
        // motion is given to one shape (a sphere where there is one), whose centre then runs along a
        // segment; the other becomes a box grown by the mover's half-extents (or tested within the
        // mover's radius). The distance along the segment is convex, so a ternary search finds its
        // least value and a bisection the first touch.
        static float Sweep((Vector3 ctr, Vector3 half, float r, Vector3 d) a, (Vector3 ctr, Vector3 half, float r, Vector3 d) b)
        {
            if (a.r < 0f && b.r >= 0f) { var s = a; a = b; b = s; }
            Vector3 rel = a.d - b.d, p0 = a.ctr - rel;
            Vector3 half = b.r >= 0f ? Vector3.zero : b.half;
            float reach = a.r >= 0f ? a.r + Math.Max(b.r, 0f) : 0f;
            if (a.r < 0f) half += a.half;
            Func<float, float> dist = t =>
            {
                Vector3 q = p0 + rel * t - b.ctr;
                float x = Math.Max(Math.Abs(q.x) - half.x, 0f), y = Math.Max(Math.Abs(q.y) - half.y, 0f), z = Math.Max(Math.Abs(q.z) - half.z, 0f);
                return (float)Math.Sqrt(x * x + y * y + z * z);
            };
            if (dist(0f) <= reach) return 0f;
            if (rel == Vector3.zero) return -1f;
            float lo = 0f, hi = 1f;
            for (int k = 0; k < 40; k++)
            {
                float m1 = lo + (hi - lo) / 3f, m2 = hi - (hi - lo) / 3f;
                if (dist(m1) <= dist(m2)) hi = m2; else lo = m1;
            }
            float tm = (lo + hi) * 0.5f;
            if (dist(tm) > reach) return -1f;
            lo = 0f; hi = tm;
            for (int k = 0; k < 30; k++) { float m = (lo + hi) * 0.5f; if (dist(m) <= reach) hi = m; else lo = m; }
            return hi;
        }
    }
}
