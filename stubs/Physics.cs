// Stand-in for the Unity engine (UnityEngine): colliders as simple shapes (a terrain is the plane y = 0 of its
// object), raycasts, trigger and collision messages, rigidbodies that integrate velocity and gravity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class PhysicMaterial : Object { }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;

        internal bool on { get { return enabled && !destroyed && go.live; } }
        internal Rigidbody body { get { for (Transform t = transform; !(t is null); t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (!(r is null)) return r; } return null; } }
        // the shape as a box in local space (a sphere answers its own raycast)
        internal virtual void Box(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

        internal virtual void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c, s;
            Box(out c, out s);
            Vector3 ls = transform.lossyScale, center = transform.TransformPoint(c);
            Quaternion r = transform.rotation;
            Vector3 ax = r * new Vector3(s.x * ls.x / 2, 0, 0), ay = r * new Vector3(0, s.y * ls.y / 2, 0), az = r * new Vector3(0, 0, s.z * ls.z / 2);
            Vector3 e = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
            min = center - e;
            max = center + e;
        }

        // distance along a unit direction to where the ray enters the shape; a ray that starts inside misses
        internal virtual bool Ray(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Vector3 c, s;
            Box(out c, out s);
            Vector3 o = transform.InverseTransformPoint(origin), d = transform.InverseTransformPoint(origin + direction) - o;
            float enter = float.MinValue, exit = float.MaxValue;
            int axis = 0;
            distance = 0;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float lo = (i == 0 ? c.x - s.x / 2 : i == 1 ? c.y - s.y / 2 : c.z - s.z / 2), hi = lo + (i == 0 ? s.x : i == 1 ? s.y : s.z);
                if (Mathf.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return false; continue; }
                float t0 = (lo - oi) / di, t1 = (hi - oi) / di;
                if (t0 > t1) { float t = t0; t0 = t1; t1 = t; }
                if (t0 > enter) { enter = t0; axis = i; }
                if (t1 < exit) exit = t1;
            }
            if (enter > exit || enter < 0) return false;
            distance = enter;
            Vector3 n = axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward;
            normal = transform.TransformDirection(Vector3.Dot(n, d) > 0 ? -n : n);
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override void Box(out Vector3 c, out Vector3 s) { c = center; s = size; }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;
        /// <summary>
        /// The capsule always stands along local Y and is tested as its bounding box, so rays and
        /// overlaps hit its corners; Unity's capsule has rounded ends and a direction setting.
        /// </summary>
        internal override void Box(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(radius * 2, System.Math.Max(height, radius * 2), radius * 2); }
    }

    // the plane y = the object's height, hit from above
    public class TerrainCollider : Collider
    {
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            float y = transform.position.y;
            min = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            max = new Vector3(float.MaxValue, y, float.MaxValue);
        }
        internal override bool Ray(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            float y = transform.position.y;
            normal = Vector3.up;
            distance = direction.y < 0 ? (y - origin.y) / direction.y : -1;
            return origin.y > y && distance >= 0;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public bool isKinematic;
        public bool useGravity = true;
        public bool freezeRotation;
        Vector3 v;
        internal Vector3 torque;
        public Vector3 velocity { get { return v; } set { v = value; } }
        // a force acts for one physics step of 0.02 s, as Unity's default fixed step
        public void AddForce(Vector3 f) { v += f * (0.02f / mass); }
        public void AddTorque(Vector3 t) { torque += t; }
        /// <summary>
        /// The position is ignored, so no turning is added; Unity's AddForceAtPosition also applies
        /// the torque that comes from the offset to the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 f, Vector3 position) { AddForce(f); }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider is null ? null : collider.transform; } }
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static HashSet<long> triggers = new HashSet<long>(), contacts = new HashSet<long>();
        static readonly Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();
        internal static void Reset() { triggers.Clear(); contacts.Clear(); pairs.Clear(); }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (Component c in Engine.components) if (c is Collider && ((Collider)c).on) list.Add((Collider)c);
            return list;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            bool any = false;
            foreach (Collider c in Colliders())
            {
                float dist;
                Vector3 n;
                if ((layerMask & (1 << c.go.layer)) == 0 || !c.Ray(origin, d, out dist, out n) || dist > maxDistance || any && dist >= hitInfo.distance) continue;
                any = true;
                hitInfo = new RaycastHit { point = origin + d * dist, normal = n, distance = dist, collider = c };
            }
            return any;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Linecast(start, end, out hitInfo, DefaultRaycastLayers);
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        }

        struct Shape { public Collider c; public Rigidbody body; public Vector3 min, max; }
        static Shape ShapeOf(Collider c) { Shape s = new Shape { c = c, body = c.body }; c.Bounds(out s.min, out s.max); return s; }
        static bool Overlap(Shape a, Shape b)
        {
            // Contact is tested between world-axis-aligned bounds, so rotated boxes can count as
            // touching here where Unity's exact shapes would not.
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }
        static long Key(Collider a, Collider b) { return a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id; }

        // to every script on the collider's object and on its rigidbody's object, enabled or not
        static void Send(Collider to, string message, object arg)
        {
            Rigidbody r = to.body;
            List<GameObject> gos = new List<GameObject> { to.gameObject };
            if (!(r is null) && !ReferenceEquals(r.gameObject, to.gameObject)) gos.Add(r.gameObject);
            foreach (GameObject go in gos)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed && go.live) Engine.Call((MonoBehaviour)c, message, arg);
        }

        // root motion and agents, then rigidbodies move; then trigger and collision messages
        internal static void Step(float dt)
        {
            foreach (Component c in Engine.components.ToArray())
            {
                if (c.destroyed || !c.go.live) continue;
                if (c is Animator && ((Animator)c).enabled) ((Animator)c).Move(dt);
                if (c is NavMeshAgent && ((NavMeshAgent)c).enabled) ((NavMeshAgent)c).Move(dt);
            }
            List<Shape> statics = new List<Shape>();
            foreach (Collider c in Colliders()) if (!c.isTrigger && c.body is null) statics.Add(ShapeOf(c));
            foreach (Component c in Engine.components.ToArray())
            {
                Rigidbody r = c as Rigidbody;
                if (r is null || r.destroyed || !r.go.live || r.isKinematic) continue;
                if (r.useGravity) r.velocity += new Vector3(0, -9.81f, 0) * dt;
                if (r.drag > 0) r.velocity *= 1 / (1 + r.drag * dt);
                r.transform.position += r.velocity * dt;
                Land(r, statics, dt);
            }
            List<Shape> all = Colliders().ConvertAll(ShapeOf);
            HashSet<long> now_triggers = new HashSet<long>(), now_contacts = new HashSet<long>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Shape a = all[i], b = all[j];
                    if (a.body is null && b.body is null || ReferenceEquals(a.body, b.body) || !Overlap(a, b)) continue;
                    long k = Key(a.c, b.c);
                    pairs[k] = new[] { a.c, b.c };
                    if (a.c.isTrigger || b.c.isTrigger)
                    {
                        now_triggers.Add(k);
                        string m = triggers.Contains(k) ? "OnTriggerStay" : "OnTriggerEnter";
                        Send(a.c, m, b.c);
                        Send(b.c, m, a.c);
                    }
                    else if (!(a.body is null) && !a.body.isKinematic || !(b.body is null) && !b.body.isKinematic)
                    {
                        now_contacts.Add(k);
                        // Only entry is sent here, and exit further down; Unity also sends
                        // OnCollisionStay to both sides on each physics step while the contact
                        // lasts.
                        if (!contacts.Contains(k)) { Send(a.c, "OnCollisionEnter", new Collision { collider = b.c }); Send(b.c, "OnCollisionEnter", new Collision { collider = a.c }); }
                    }
                }
            foreach (long k in triggers)
                if (!now_triggers.Contains(k)) { Collider[] p = pairs[k]; if (p[0].on && p[1].on) { Send(p[0], "OnTriggerExit", p[1]); Send(p[1], "OnTriggerExit", p[0]); } }
            foreach (long k in contacts)
                if (!now_contacts.Contains(k)) { Collider[] p = pairs[k]; if (p[0].on && p[1].on) { Send(p[0], "OnCollisionExit", new Collision { collider = p[1] }); Send(p[1], "OnCollisionExit", new Collision { collider = p[0] }); } }
            triggers = now_triggers;
            contacts = now_contacts;
        }

        // a falling body rests on the terrain, or on top of a collider without rigidbody that it came down onto
        static void Land(Rigidbody r, List<Shape> statics, float dt)
        {
            if (r.velocity.y > 0) return;
            foreach (Component own in r.go.components)
            {
                Collider c = own as Collider;
                if (c is null || !c.on || c.isTrigger) continue;
                Shape me = ShapeOf(c);
                foreach (Shape o in statics)
                {
                    float top = o.max.y, was = me.min.y - r.velocity.y * dt;
                    bool under = o.c is TerrainCollider || me.min.x <= o.max.x && o.min.x <= me.max.x && me.min.z <= o.max.z && o.min.z <= me.max.z && was >= top - 0.01f;
                    if (under && me.min.y < top && me.max.y > o.min.y)
                    {
                        r.transform.position += new Vector3(0, top - me.min.y, 0);
                        r.velocity = new Vector3(r.velocity.x, 0, r.velocity.z);
                        me = ShapeOf(c);
                    }
                }
            }
        }
    }
}
