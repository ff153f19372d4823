// Part of the stand-in for the Unity engine: 3D physics (integration, overlap messages, raycasts on bounds; no solver).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        Vector3? moveTo;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }

        /// Applied at the next physics step.
        public void MovePosition(Vector3 p) => moveTo = p;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Changes velocity at once, whereas Unity applies an added force only at the body's
            // next physics step, so velocity read straight after this call differs from what Unity
            // would show.
            if (!isKinematic) velocity += mode == ForceMode.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
        }

        /// One fixed step: gravity, drag, velocity and angular velocity (rad/s) onto the transform.
        internal void Integrate(float dt)
        {
            if (moveTo.HasValue)
            {
                transform.position = moveTo.Value;
                moveTo = null;
            }
            if (isKinematic) return;
            Vector3 v = velocity;
            if (useGravity) v += Physics.gravity * dt;
            velocity = v * Mathf.Clamp01(1f - drag * dt);
            transform.position += velocity * dt;
            Vector3 w = angularVelocity;
            if (w.sqrMagnitude > 0) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
        }
    }

    /// <summary>
    /// Only two of Unity's four modes are here: Acceleration and VelocityChange are absent, while
    /// these two keep Unity's numeric values.
    /// </summary>
    public enum ForceMode { Force = 0, Impulse = 1 }

    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isTrigger { get; set; }
        /// The Rigidbody on this object or the nearest parent.
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        /// World axis-aligned bounds of the shape.
        public virtual Bounds bounds => Physics.BoxBounds(transform, Vector3.zero, Vector3.one);
        internal bool Live => isEnabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => Physics.BoxBounds(transform, center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * (2f * WorldRadius));
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    /// What a collision message receives: the other side.
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        /// <summary>
        /// Always the collider's own transform, whereas in Unity this is the attached rigidbody's
        /// transform when the hit collider has one.
        /// </summary>
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        static readonly bool[,] ignored = new bool[32, 32];
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignored[layer1, layer2] = ignore; ignored[layer2, layer1] = ignore; }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];
        internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 e = size * 0.5f;
            var b = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
                b.Encapsulate(t.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            return b;
        }

        internal static void Reset()
        {
            touching.Clear();
            Array.Clear(ignored);
            gravity = new Vector3(0, -9.81f, 0);
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Engine.Active<Rigidbody>()) rb.Integrate(dt);
            var all = Engine.Active<Collider>().Where(c => c.enabled).Select(c => (c, bounds: c.bounds, body: c.attachedRigidbody)).ToArray();
            var now = new HashSet<(Collider, Collider)>();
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
                    if (!trigger && !(ra != null && !ra.isKinematic || rb != null && !rb.isKinematic)) continue;
                    if (!Overlap(a, ab, b, bb)) continue;
                    var key = touching.Contains((b, a)) ? (b, a) : (a, b);
                    now.Add(key);
                    Raise(key.Item1, key.Item2, trigger, touching.Contains(key) ? "Stay" : "Enter");
                }
            }
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.Live && pair.Item2.Live)
                    Raise(pair.Item1, pair.Item2, pair.Item1.isTrigger || pair.Item2.isTrigger, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

        /// Spheres by distance, else bounds.
        static bool Overlap(Collider a, Bounds ab, Collider b, Bounds bb)
        {
            if (a is SphereCollider && b is SphereCollider)
            {
                float r = ab.extents.x + bb.extents.x;
                return (ab.center - bb.center).sqrMagnitude <= r * r;
            }
            // Boxes, and a box paired with a sphere, are tested by world axis-aligned bounds, so a
            // rotated box can report overlaps that Unity's shape test would not. Unlike Unity's
            // solver, nothing is pushed apart on contact.
            return ab.Intersects(bb);
        }

        static void Raise(Collider a, Collider b, bool trigger, string phase)
        {
            if (trigger)
            {
                Send(a, "OnTrigger" + phase, b);
                Send(b, "OnTrigger" + phase, a);
                return;
            }
            Send(a, "OnCollision" + phase, MakeCollision(a, b));
            Send(b, "OnCollision" + phase, MakeCollision(b, a));
        }

        static Collision MakeCollision(Collider self, Collider other)
        {
            Bounds bs = self.bounds, bo = other.bounds;
            // Gives one contact point, taken on the other collider's bounds nearest to the centre
            // of this collider's bounds; Unity reports the points where the shapes actually touch.
            Vector3 point = bo.ClosestPoint(bs.center);
            Vector3 normal = (bs.center - point).normalized;
            Vector3 vs = self.attachedRigidbody?.velocity ?? Vector3.zero, vo = other.attachedRigidbody?.velocity ?? Vector3.zero;
            return new Collision
            {
                collider = other, relativeVelocity = vo - vs,
                contacts = new[] { new ContactPoint { point = point, normal = normal } }
            };
        }

        /// To the collider's object and, if elsewhere, the object of its rigidbody.
        static void Send(Collider c, string message, object arg)
        {
            if (!c || !c.gameObject.activeInHierarchy) return;
            Engine.Send(c.gameObject, message, arg);
            Rigidbody rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != c.gameObject) Engine.Send(rb.gameObject, message, arg);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }

        /// Hits on the world bounds of enabled colliders in the mask, nearest first.
        static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Engine.Active<Collider>())
            {
                if (!c.enabled || (layerMask & 1 << c.gameObject.layer) == 0) continue;
                Bounds b = c.bounds;
                // The ray is tested against axis-aligned bounds, so a sphere or a rotated box is
                // hit on its bounding box, where Unity would test the shape itself.
                if (!b.IntersectRay(ray, out float d) || d > maxDistance) continue;
                Vector3 p = ray.GetPoint(d);
                hits.Add(new RaycastHit { point = p, distance = d, normal = FaceNormal(b, p, ray.direction), collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        internal static Vector3 FaceNormal(Bounds b, Vector3 p, Vector3 dir)
        {
            Vector3 n = -dir;
            float best = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float dl = Mathf.Abs(p[i] - b.min[i]), dh = Mathf.Abs(p[i] - b.max[i]);
                if (dl < best) { best = dl; n = Vector3.zero; n[i] = -1; }
                if (dh < best) { best = dh; n = Vector3.zero; n[i] = 1; }
            }
            return n;
        }
    }
}
