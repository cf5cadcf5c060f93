// Stand-in for the Unity engine: box colliders as world boxes around their object's position,
// ray casts against them, and the state-only Rigidbody.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal bool Overlaps(Collider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y && min.z < otherMax.z && otherMin.z < max.z;
        }

        internal bool Holds(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            return min.x <= p.x && p.x <= max.x && min.y <= p.y && p.y <= max.y && min.z <= p.z && p.z <= max.z;
        }

        // The distance along the ray at which it enters this box, or -1.
        internal float Entry(Vector3 origin, Vector3 direction)
        {
            Vector3 boxMin = Min, boxMax = Max;
            float near = 0, far = float.MaxValue;
            for (var axis = 0; axis < 3; axis++)
            {
                float o = origin[axis], d = direction[axis], min = boxMin[axis], max = boxMax[axis];
                if (System.Math.Abs(d) < 1e-9f)
                {
                    if (o < min || o > max) return -1;
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return -1;
            }
            return near;
        }
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public readonly Collider collider;
        public GameObject gameObject => collider.gameObject;

        public Collision(Collider collider) => this.collider = collider;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Colliders() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);

        // The nearest collider that the ray enters; one that holds the origin is passed through. Rays
        // pass through triggers, as with the project setting that keeps queries off triggers.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            direction = direction.normalized;
            hit = default;
            foreach (var collider in Colliders().Where(c => !c.isTrigger && !c.Holds(origin)))
            {
                var distance = collider.Entry(origin, direction);
                if (distance < 0 || distance > maxDistance || (hit.collider != null && distance >= hit.distance)) continue;
                hit = new RaycastHit { collider = collider, point = origin + direction * distance, distance = distance };
            }
            return hit.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance);
    }
}
