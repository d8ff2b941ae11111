// Stand-in for the Unity engine's 2D physics, plain: bodies move by velocity and forces (no gravity, no
// collision response); overlapping collider bounds raise the trigger and collision messages; rays hit bounds.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float mass = 1f;
        public bool isKinematic;
        internal Vector2 force;
        internal Vector2? movePosition;
        internal float? moveRotation;

        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0, 0, value); } }
        public void AddForce(Vector2 f) { AddForce(f, ForceMode2D.Force); }
        public void AddForce(Vector2 f, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity += f / mass; else force += f;
        }
        public void MovePosition(Vector2 p) { movePosition = p; }
        public void MoveRotation(float angle) { moveRotation = angle; }

        internal void Step(float dt)
        {
            if (movePosition.HasValue) { position = movePosition.Value; movePosition = null; }
            else
            {
                if (!isKinematic) velocity = (velocity + force / mass * dt) / (1f + drag * dt);
                position += velocity * dt;
            }
            if (moveRotation.HasValue) { rotation = moveRotation.Value; moveRotation = null; }
            force = Vector2.zero;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        internal abstract Vector2 LocalSize { get; }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 center = transform.TransformPoint(offset);
                Vector2 size = LocalSize;
                // The box ignores rotation and takes only the scaled size around the transformed
                // offset. Unity's bounds enclose the rotated shape.
                return new Bounds(center, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 LocalSize { get { return size; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// The bounds scale the diameter by each axis separately, so on a non-uniform scale the
        /// circle becomes a box with unequal sides. Unity scales the radius by the larger absolute
        /// axis scale and keeps a circle.
        /// </summary>
        internal override Vector2 LocalSize { get { return new Vector2(radius * 2, radius * 2); } }
    }

    /// <summary>A line of points (local space, centred on the object); rays hit its segments.</summary>
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        internal override Vector2 LocalSize
        {
            get { return new Vector2(points.Max(p => p.x) - points.Min(p => p.x), points.Max(p => p.y) - points.Min(p => p.y)); }
        }

        internal bool Raycast(Vector2 origin, Vector2 d, float distance, ref float best, out Vector2 normal)
        {
            normal = Vector2.zero;
            bool hit = false;
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Vector2 a = transform.TransformPoint(offset + points[i]), e = (Vector2)transform.TransformPoint(offset + points[i + 1]) - a;
                float denom = d.x * e.y - d.y * e.x;
                if (Mathf.Abs(denom) < 1e-8f) continue;
                Vector2 ao = a - origin;
                float t = (ao.x * e.y - ao.y * e.x) / denom, u = (ao.x * d.y - ao.y * d.x) / denom;
                if (t < 0 || t > distance || t >= best || u < 0 || u > 1) continue;
                best = t;
                normal = new Vector2(-e.y, e.x).normalized;
                if (Vector2.Dot(normal, d) > 0) normal = -normal;
                hit = true;
            }
            return hit;
        }
    }

    /// <summary>
    /// Empty body: the joint keeps no distance between bodies here, unlike Unity's DistanceJoint2D.
    /// </summary>
    public class DistanceJoint2D : Behaviour { }

    public struct ContactPoint2D
    {
        public Vector2 point;
        public Vector2 normal;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public Rigidbody2D rigidbody;
        public ContactPoint2D[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Vector2 normal;
        public float distance;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static readonly Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

        internal static void Reset() { touching.Clear(); }

        static IEnumerable<Collider2D> Colliders()
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        internal static bool Overlaps(Collider2D a, Collider2D b)
        {
            Bounds x = a.bounds, y = b.bounds;
            // Overlap is tested on axis-aligned bounds only, so circles and edges count as their
            // boxes. Unity tests the real shapes.
            return x.min.x <= y.max.x && y.min.x <= x.max.x && x.min.y <= y.max.y && y.min.y <= x.max.y;
        }

        internal static void Simulate(float dt)
        {
            foreach (var body in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                body.Step(dt);

            var colliders = Colliders().ToList();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))) continue;
                    if (Overlaps(a, b)) now[(a, b)] = trigger;
                }
            foreach (var pair in now)
            {
                bool stay = touching.ContainsKey(pair.Key);
                if (pair.Value) { if (!stay) Send(pair.Key, "OnTriggerEnter2D", true); else Send(pair.Key, "OnTriggerStay2D", true); }
                else Send(pair.Key, stay ? "OnCollisionStay2D" : "OnCollisionEnter2D", false);
            }
            foreach (var pair in touching)
                if (!now.ContainsKey(pair.Key)) Send(pair.Key, pair.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", pair.Value);
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
        }

        static void Send((Collider2D, Collider2D) pair, string message, bool trigger)
        {
            var (a, b) = pair;
            SendTo(a, b, message, trigger);
            SendTo(b, a, message, trigger);
        }

        static void SendTo(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (self.destroyed || self.gameObject == null || self.gameObject.destroyed) return;
            object arg = trigger ? (object)other : MakeCollision(self, other);
            var targets = new List<GameObject> { self.gameObject };
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (var go in targets)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (!mb.destroyed && mb.awoken) Engine.Call(mb, message, new[] { arg });
        }

        static Collision2D MakeCollision(Collider2D self, Collider2D other)
        {
            Bounds a = self.bounds, b = other.bounds;
            Vector2 min = Vector2.Max(a.min, b.min), max = Vector2.Min(a.max, b.max);
            float overlapX = max.x - min.x, overlapY = max.y - min.y;
            Vector2 normal = overlapX < overlapY ? new Vector2(Mathf.Sign(a.center.x - b.center.x), 0) : new Vector2(0, Mathf.Sign(a.center.y - b.center.y));
            var rb = other.attachedRigidbody;
            return new Collision2D
            {
                collider = other, rigidbody = rb,
                contacts = new[] { new ContactPoint2D { point = (min + max) / 2, normal = normal } }
            };
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            Vector2 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c is EdgeCollider2D edge)
                {
                    if (edge.Raycast(origin, d, distance, ref best, out Vector2 edgeNormal))
                        hit = new RaycastHit2D { collider = c, distance = best, point = origin + d * best, normal = edgeNormal };
                    continue;
                }
                Bounds b = c.bounds;
                float tmin = 0, tmax = distance;
                Vector2 normal = -d;
                bool miss = false;
                for (int axis = 0; axis < 2 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, v = axis == 0 ? d.x : d.y;
                    float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
                    if (Mathf.Abs(v) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    float near = Mathf.Min(t1, t2), far = Mathf.Max(t1, t2);
                    if (near > tmin) { tmin = near; normal = axis == 0 ? new Vector2(-Mathf.Sign(v), 0) : new Vector2(0, -Mathf.Sign(v)); }
                    tmax = Mathf.Min(tmax, far);
                    miss = tmin > tmax;
                }
                if (miss || tmin >= best) continue;
                best = tmin;
                hit = new RaycastHit2D { collider = c, distance = tmin, point = origin + d * tmin, normal = normal };
            }
            return hit;
        }
    }
}
