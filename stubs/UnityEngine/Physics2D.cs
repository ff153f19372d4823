// Part of the stand-in for the Unity engine: 2D physics (integration, overlap messages, raycasts on bounds; no solver).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        Vector2? moveTo;
        float? rotateTo;
        RigidbodyType2D type;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodyInterpolation2D interpolation { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public RigidbodyType2D bodyType { get { return type; } set { type = value; if (value != RigidbodyType2D.Dynamic) { velocity = Vector2.zero; angularVelocity = 0; } } }
        public bool isKinematic { get { return type == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0, 0, value); } }

        public void MovePosition(Vector2 p) => moveTo = p;
        public void MoveRotation(float angle) => rotateTo = angle;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (type != RigidbodyType2D.Dynamic) return;
            velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
        }
        public void AddRelativeForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (type != RigidbodyType2D.Dynamic) return;
            angularVelocity += (mode == ForceMode2D.Impulse ? torque / mass : torque * Time.fixedDeltaTime / mass) * Mathf.Rad2Deg;
        }
        public void Sleep() { }
        public void WakeUp() { }
        public bool IsSleeping() => false;
        public bool IsAwake() => true;

        internal void Integrate(float dt)
        {
            if (!simulated) return;
            if (moveTo.HasValue) { position = moveTo.Value; moveTo = null; }
            if (rotateTo.HasValue) { rotation = rotateTo.Value; rotateTo = null; }
            if (type == RigidbodyType2D.Static) return;
            Vector2 v = velocity;
            if (type == RigidbodyType2D.Dynamic)
            {
                v += Physics2D.gravity * gravityScale * dt;
                v *= Mathf.Clamp01(1f - drag * dt);
                if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
                if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
                velocity = v;
                angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
                if (freezeRotation || (constraints & RigidbodyConstraints2D.FreezeRotation) != 0) angularVelocity = 0;
            }
            transform.position += (Vector3)(v * dt);
            if (angularVelocity != 0) transform.Rotate(0, 0, angularVelocity * dt, Space.World);
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode2D { Discrete, Continuous }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public bool usedByEffector { get; set; }
        /// The Rigidbody2D on this object or the nearest parent.
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        /// World axis-aligned bounds of the shape (z ignored by 2D tests).
        public virtual Bounds bounds => Physics.BoxBounds(transform, offset, new Vector3(1, 1, 0));
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
        public bool OverlapPoint(Vector2 p) => Physics2D.Contains(this, p);
        public bool IsTouching(Collider2D other) => Physics2D.Overlap(this, other);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public float edgeRadius { get; set; }
        public override Bounds bounds => Physics.BoxBounds(transform, offset, new Vector3(size.x + 2 * edgeRadius, size.y + 2 * edgeRadius, 0));
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
        internal Vector2 WorldCenter => transform.TransformPoint(offset);
        public override Bounds bounds => new Bounds(WorldCenter, new Vector3(2 * WorldRadius, 2 * WorldRadius, 0));
    }

    public class PolygonCollider2D : Collider2D
    {
        Vector2[] pts = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        public Vector2[] points { get { return (Vector2[])pts.Clone(); } set { pts = (Vector2[])value.Clone(); } }
        public int pathCount { get; set; } = 1;
        public void SetPath(int index, Vector2[] path) => points = path;
        public Vector2[] GetPath(int index) => points;
        public override Bounds bounds => Physics2D.PointBounds(transform, offset, pts);
    }

    public class EdgeCollider2D : Collider2D
    {
        Vector2[] pts = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        public Vector2[] points { get { return (Vector2[])pts.Clone(); } set { pts = (Vector2[])value.Clone(); } }
        public float edgeRadius { get; set; }
        public override Bounds bounds => Physics2D.PointBounds(transform, offset, pts);
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
    }

    /// What a 2D collision message receives: the other side.
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public Rigidbody2D otherRigidbody { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Vector2 relativeVelocity { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; }
        public int contactCount => contacts.Length;
        public ContactPoint2D GetContact(int index) => contacts[index];
        public bool enabled => true;
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public float fraction { get; set; }
        public Collider2D collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool queriesStartInColliders { get; set; } = true;
        static readonly bool[,] ignored = new bool[32, 32];
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignored[layer1, layer2] = ignore; ignored[layer2, layer1] = ignore; }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];
        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
        {
            if (ignore) ignoredPairs.Add((a, b)); else { ignoredPairs.Remove((a, b)); ignoredPairs.Remove((b, a)); }
        }

        internal static Bounds PointBounds(Transform t, Vector2 offset, Vector2[] pts)
        {
            if (pts.Length == 0) return new Bounds(t.TransformPoint(offset), Vector3.zero);
            var b = new Bounds(t.TransformPoint(pts[0] + offset), Vector3.zero);
            foreach (Vector2 p in pts) b.Encapsulate(t.TransformPoint(p + offset));
            return b;
        }

        internal static void Reset()
        {
            touching.Clear();
            ignoredPairs.Clear();
            Array.Clear(ignored);
            gravity = new Vector2(0, -9.81f);
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>()) rb.Integrate(dt);
            var all = Object.FindObjectsOfType<Collider2D>().Select(c => (c, bounds: c.bounds, body: Body(c))).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    var (a, ab, ra) = all[i];
                    var (b, bb, rb) = all[j];
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    if (ignored[a.gameObject.layer, b.gameObject.layer] || ignoredPairs.Contains((a, b)) || ignoredPairs.Contains((b, a))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !(ra != null && ra.bodyType == RigidbodyType2D.Dynamic || rb != null && rb.bodyType == RigidbodyType2D.Dynamic)) continue;
                    if (!Overlap(a, ab, b, bb)) continue;
                    var key = touching.Contains((b, a)) ? (b, a) : (a, b);
                    now.Add(key);
                    Raise(key.Item1, key.Item2, trigger, touching.Contains(key) ? "Stay" : "Enter");
                }
            // separation, or a side disabled/deactivated (as Unity's callbacksOnDisable): Exit
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2)
                    Raise(pair.Item1, pair.Item2, pair.Item1.isTrigger || pair.Item2.isTrigger, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static Rigidbody2D Body(Collider2D c)
        {
            Rigidbody2D rb = c.attachedRigidbody;
            return rb != null && rb.simulated ? rb : null;
        }

        internal static bool Overlap(Collider2D a, Collider2D b) => Overlap(a, a.bounds, b, b.bounds);

        /// Circles by distance, a circle and another shape by the closest point of its bounds, else bounds (x, y).
        static bool Overlap(Collider2D a, Bounds ab, Collider2D b, Bounds bb)
        {
            if (a is CircleCollider2D && b is CircleCollider2D)
            {
                float r = ab.extents.x + bb.extents.x;
                return ((Vector2)ab.center - (Vector2)bb.center).sqrMagnitude <= r * r;
            }
            if (a is CircleCollider2D) return CircleBox(ab.center, ab.extents.x, bb);
            if (b is CircleCollider2D) return CircleBox(bb.center, bb.extents.x, ab);
            return ab.min.x <= bb.max.x && ab.max.x >= bb.min.x && ab.min.y <= bb.max.y && ab.max.y >= bb.min.y;
        }

        static bool CircleBox(Vector2 p, float radius, Bounds box)
        {
            Vector2 q = new Vector2(Mathf.Clamp(p.x, box.min.x, box.max.x), Mathf.Clamp(p.y, box.min.y, box.max.y));
            return (p - q).sqrMagnitude <= radius * radius;
        }

        internal static bool Contains(Collider2D c, Vector2 p)
        {
            if (c is CircleCollider2D cc) return (cc.WorldCenter - p).sqrMagnitude <= cc.WorldRadius * cc.WorldRadius;
            Bounds b = c.bounds;
            return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y;
        }

        static void Raise(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            if (trigger)
            {
                Send(a, "OnTrigger" + phase + "2D", b);
                Send(b, "OnTrigger" + phase + "2D", a);
                return;
            }
            Send(a, "OnCollision" + phase + "2D", MakeCollision(a, b));
            Send(b, "OnCollision" + phase + "2D", MakeCollision(b, a));
        }

        static Collision2D MakeCollision(Collider2D self, Collider2D other)
        {
            Bounds bs = self.bounds, bo = other.bounds;
            Vector2 point = bo.ClosestPoint(bs.center);
            Vector2 normal = ((Vector2)bs.center - point).normalized;
            Vector2 vs = self.attachedRigidbody?.velocity ?? Vector2.zero, vo = other.attachedRigidbody?.velocity ?? Vector2.zero;
            return new Collision2D
            {
                collider = other, otherCollider = self, rigidbody = other.attachedRigidbody, otherRigidbody = self.attachedRigidbody, relativeVelocity = vo - vs,
                contacts = new[] { new ContactPoint2D { point = point, normal = normal, collider = other, otherCollider = self } }
            };
        }

        /// To the collider's object and, if elsewhere, the object of its rigidbody (active objects only).
        static void Send(Collider2D c, string message, object arg)
        {
            if (!c || !c.gameObject.activeInHierarchy) return;
            Engine.Send(c.gameObject, message, arg);
            Rigidbody2D rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != c.gameObject) Engine.Send(rb.gameObject, message, arg);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();

        /// Hits on the world bounds of enabled colliders in the mask, nearest first.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var ray = new Ray(origin, direction);
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0 || c.isTrigger && !queriesHitTriggers) continue;
                Bounds b = c.bounds;
                b.extents = new Vector3(b.extents.x, b.extents.y, float.MaxValue);
                if (!b.IntersectRay(ray, out float d) || d > distance) continue;
                Vector2 p = ray.GetPoint(d);
                hits.Add(new RaycastHit2D { point = p, distance = d, fraction = float.IsInfinity(distance) ? 0 : d / distance, normal = Physics.FaceNormal(b, p, ray.direction), collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) =>
            Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Contains(c, point));

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            var probe = new Bounds(point, new Vector3(2 * radius, 2 * radius, 0));
            return Object.FindObjectsOfType<Collider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Touches(c, point, radius)).ToArray();
        }

        static bool Touches(Collider2D c, Vector2 p, float r)
        {
            if (c is CircleCollider2D cc) { float s = cc.WorldRadius + r; return (cc.WorldCenter - p).sqrMagnitude <= s * s; }
            Bounds b = c.bounds;
            Vector2 q = new Vector2(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y));
            return (p - q).sqrMagnitude <= r * r;
        }
    }
}
