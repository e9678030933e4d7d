// Stand-in for Unity's physics, camera and navigation: colliders are axis-aligned boxes, a ray
// hits the nearest one it enters, a NavMeshAgent walks straight to its destination. Not the engine.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal Vector3 Middle { get { return transform.position + center; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = Middle - other.Middle, s = (Size + other.Size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        // Distance along the ray to where it enters the box; a ray that starts inside does not hit.
        internal float Enter(Ray ray)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            Vector3 m = Middle, h = Size / 2;
            float[] lo = { m.x - h.x, m.y - h.y, m.z - h.z }, hi = { m.x + h.x, m.y + h.y, m.z + h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
    }

    public class CharacterController : Collider
    {
        public float height = 2f, radius = 0.5f;
        internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }
        /// <summary>
        /// Fixed true here; Unity's reports whether the last Move touched ground below the
        /// controller.
        /// </summary>
        public bool isGrounded { get { return true; } }
        /// <summary>
        /// Moves through any collider by the full motion; Unity's Move stops at the colliders it
        /// meets and slides along them.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float t = c.enabled ? c.Enter(ray) : -1;
                if (t >= 0 && t <= maxDistance && t < hit.distance)
                    hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        float aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ViewportPointToRay(Vector3 p)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            Vector3 local = new Vector3((p.x * 2 - 1) * h * aspect, (p.y * 2 - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
        }

        // As an orthographic camera maps the screen.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 local = new Vector3((p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (p.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z);
            return transform.position + transform.rotation * local;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasDestination;
        Vector3 goal;

        public Vector3 destination
        {
            get { return hasDestination ? goal : transform.position; }
            set { goal = value; hasDestination = true; }
        }

        void Update()
        {
            if (hasDestination)
                transform.position += Vector3.ClampMagnitude(goal - transform.position, speed * Time.deltaTime);
        }
    }
}
