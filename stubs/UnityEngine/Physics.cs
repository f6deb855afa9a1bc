// Stand-in for Unity's physics types. No simulation: colliders are boxes (a BoxCollider or
// MeshCollider fills its transform's scale) or spheres (a SphereCollider, half the largest scale
// as radius) that rays and overlaps test; contacts come from Host.Contact; Rigidbody and
// CharacterController move only when the scripts move them.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Rays and overlaps gather the enabled colliders of active objects afresh on each query and
    /// test each one in its own local frame. Raycast keeps the nearest entry, and on a tie the
    /// first collider found wins.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// Only the local scale counts, so a parent's scale never enlarges a collider, unlike
        /// Unity, where collider bounds follow the lossy scale.
        /// </summary>
        internal Vector3 halfSize => transform.localScale * 0.5f;

        // Distance along a unit ray to where it enters this collider, or -1: a ray that starts
        // inside does not hit it, as in Unity.
        internal virtual float Hit(Vector3 origin, Vector3 direction, out Vector3 normal)
        {
            Quaternion toLocal = Quaternion.Inverse(transform.rotation);
            Vector3 o = toLocal * (origin - transform.position), d = toLocal * direction, h = halfSize;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, hi = i == 0 ? h.x : i == 1 ? h.y : h.z;
                if (Math.Abs(di) < 1e-8f)
                {
                    if (Math.Abs(oi) > hi) enter = float.PositiveInfinity;
                    continue;
                }
                float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
                if (Math.Min(t1, t2) > enter)
                {
                    enter = Math.Min(t1, t2);
                    axis = i;
                }
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            float sign = axis == 0 ? -Math.Sign(d.x) : axis == 1 ? -Math.Sign(d.y) : -Math.Sign(d.z);
            normal = transform.rotation * new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
            return enter >= 0 && enter <= exit ? enter : -1f;
        }

        internal virtual bool Overlaps(Vector3 center, float radius)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (center - transform.position), h = halfSize;
            var closest = new Vector3(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y), Mathf.Clamp(p.z, -h.z, h.z));
            return Vector3.Distance(p, closest) <= radius;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
        float radius => Math.Max(halfSize.x, Math.Max(halfSize.y, halfSize.z));

        internal override float Hit(Vector3 origin, Vector3 direction, out Vector3 normal)
        {
            Vector3 m = origin - transform.position;
            float b = Vector3.Dot(m, direction), c = Vector3.Dot(m, m) - radius * radius;
            float disc = b * b - c;
            float t = c > 0 && disc >= 0 && b < 0 ? -b - (float)Math.Sqrt(disc) : -1f;
            normal = t >= 0 ? (origin + direction * t - transform.position).normalized : Vector3.zero;
            return t;
        }

        internal override bool Overlaps(Vector3 center, float r) => Vector3.Distance(center, transform.position) <= r + radius;
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public struct Ray
    {
        internal Vector3 direction;

        public Vector3 origin { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static Collider[] Colliders() =>
            Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        // The nearest enabled collider along the ray within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                float t = c.Hit(origin, d, out Vector3 normal);
                if (t < 0 || t > best) continue;
                best = t;
                found = true;
                hitInfo = new RaycastHit { collider = c, point = origin + d * t, normal = normal };
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => c.Overlaps(position, radius)).ToArray();

        // Layers are not kept here, so the mask lets every collider count.
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) => OverlapSphere(position, radius).Length > 0;
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public Vector3 position => transform.position;
        public bool useGravity { get; set; } = true;

        // A force for one physics step on a body of mass 1.
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;

        /// <summary>
        /// The move takes effect at once, while Unity applies MovePosition at the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class CharacterController : Component
    {
        int frame = -1;

        public float height { get; set; } = 2f;

        // What the moves of the latest frame add up to, per second.
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// The motion is applied in full with no collision or sliding, and nothing is returned,
        /// unlike Unity, which stops at colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            Vector3 perSecond = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            velocity = frame == Time.frameCount ? velocity + perSecond : perSecond;
            frame = Time.frameCount;
        }
    }
}
