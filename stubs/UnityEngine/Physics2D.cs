// Part of the stand-in for the Unity engine: 2D physics (integration, overlap messages, raycasts on bounds; no solver).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        Vector2? moveTo;
        RigidbodyType2D type;

        public Vector2 velocity { get; set; }
        /// Degrees per second.
        public float angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public RigidbodyType2D bodyType
        {
            get { return type; }
            set
            {
                type = value;
                if (value != RigidbodyType2D.Dynamic)
                {
                    velocity = Vector2.zero;
                    angularVelocity = 0;
                }
            }
        }
        public bool isKinematic { get { return type == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }

        /// Applied at the next physics step.
        public void MovePosition(Vector2 p) => moveTo = p;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (type == RigidbodyType2D.Dynamic) velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
        }
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            // The Force-mode change is divided by mass, whereas Unity divides it by the body's
            // rotational inertia; the Impulse-mode change is also divided by mass here. So here
            // the turn rate depends on mass alone, not on the collider's size or shape.
            if (type == RigidbodyType2D.Dynamic) angularVelocity += (mode == ForceMode2D.Impulse ? torque / mass : torque * Time.fixedDeltaTime / mass) * Mathf.Rad2Deg;
        }

        /// One fixed step: gravity (scaled), drag, velocity and angular velocity onto the transform.
        internal void Integrate(float dt)
        {
            if (moveTo.HasValue)
            {
                Vector3 p = transform.position;
                transform.position = new Vector3(moveTo.Value.x, moveTo.Value.y, p.z);
                moveTo = null;
            }
            if (type == RigidbodyType2D.Static) return;
            if (type == RigidbodyType2D.Dynamic)
            {
                velocity = (velocity + Physics2D.gravity * gravityScale * dt) * Mathf.Clamp01(1f - drag * dt);
                angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
            }
            transform.position += (Vector3)(velocity * dt);
            if (angularVelocity != 0) transform.Rotate(0, 0, angularVelocity * dt, Space.World);
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        /// The Rigidbody2D on this object or the nearest parent.
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        /// World axis-aligned bounds of the shape (z ignored by 2D tests).
        public virtual Bounds bounds => Physics.BoxBounds(transform, offset, new Vector3(1, 1, 0));
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public override Bounds bounds => Physics.BoxBounds(transform, offset, new Vector3(size.x, size.y, 0));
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
        public override Bounds bounds => Physics2D.PointBounds(transform, offset, pts);
    }

    /// What a 2D collision message receives: the other side.
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Vector2 relativeVelocity { get; internal set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        static readonly bool[,] ignored = new bool[32, 32];
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignored[layer1, layer2] = ignore; ignored[layer2, layer1] = ignore; }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];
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
            Array.Clear(ignored);
            gravity = new Vector2(0, -9.81f);
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in Engine.Active<Rigidbody2D>()) rb.Integrate(dt);
            var all = Engine.Active<Collider2D>().Where(c => c.enabled).Select(c => (c, bounds: c.bounds, body: c.attachedRigidbody)).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // pairs with a body on at least one side
            for (int i = 0; i < all.Length; i++)
            {
                if (all[i].body == null) continue;
                for (int j = 0; j < all.Length; j++)
                {
                    if (i == j || all[j].body != null && j < i) continue;
                    var (a, ab, ra) = all[i];
                    var (b, bb, rb) = all[j];
                    if (ra == rb) continue;
                    if (ignored[a.gameObject.layer, b.gameObject.layer]) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !(ra != null && ra.bodyType == RigidbodyType2D.Dynamic || rb != null && rb.bodyType == RigidbodyType2D.Dynamic)) continue;
                    if (!Overlap(a, ab, b, bb)) continue;
                    var key = touching.Contains((b, a)) ? (b, a) : (a, b);
                    now.Add(key);
                    Raise(key.Item1, key.Item2, trigger, touching.Contains(key) ? "Stay" : "Enter");
                }
            }
            // separation, or a side disabled/deactivated (as Unity's callbacksOnDisable): Exit
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2)
                    Raise(pair.Item1, pair.Item2, pair.Item1.isTrigger || pair.Item2.isTrigger, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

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
            // Boxes and polygons are compared by their axis-aligned bounds, so a rotated box or a
            // polygon can report contact here where Unity, which tests the actual outline, reports
            // none.
            return ab.min.x <= bb.max.x && ab.max.x >= bb.min.x && ab.min.y <= bb.max.y && ab.max.y >= bb.min.y;
        }

        static bool CircleBox(Vector2 p, float radius, Bounds box)
        {
            Vector2 q = new Vector2(Mathf.Clamp(p.x, box.min.x, box.max.x), Mathf.Clamp(p.y, box.min.y, box.max.y));
            return (p - q).sqrMagnitude <= radius * radius;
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
            Vector2 vs = self.attachedRigidbody?.velocity ?? Vector2.zero, vo = other.attachedRigidbody?.velocity ?? Vector2.zero;
            return new Collision2D { collider = other, relativeVelocity = vo - vs };
        }

        /// To the collider's object and, if elsewhere, the object of its rigidbody (active objects only).
        static void Send(Collider2D c, string message, object arg)
        {
            if (!c || !c.gameObject.activeInHierarchy) return;
            Engine.Send(c.gameObject, message, arg);
            Rigidbody2D rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != c.gameObject) Engine.Send(rb.gameObject, message, arg);
        }
    }
}
