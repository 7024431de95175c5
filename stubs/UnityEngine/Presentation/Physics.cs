// Stand-in for UnityEngine (engine physics queries): Ray, Plane, colliders and the raycasts used for
// pointer picking. Written from the project's callers. Physics.Raycast hits the enabled box colliders of
// active objects, nearest first; 2D colliders have no shape here, so 2D rays hit nothing. Ray and Plane are
// real maths.
namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction { get; set; }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct Plane
    {
        readonly Vector3 normal;
        readonly float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        // Distance along the ray to the plane; false when parallel or behind the ray's origin.
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return enter > 0f;
        }
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        public Transform transform => collider == null ? null : collider.transform;

        public float distance { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider => null;

        public Transform transform => null;
    }

    public static class Physics
    {
        public const int AllLayers = -1;

        // The nearest enabled box collider of an active object the ray enters within maxDistance (layers are
        // not kept, so every collider is on the masked layers).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (box.enabled && box.Enter(ray, out float distance) && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Physics2D
    {
        public const int AllLayers = -1;

        public static RaycastHit2D GetRayIntersection(Ray ray, float distance = float.PositiveInfinity, int layerMask = AllLayers)
        {
            return default;
        }
    }

    public class Collider : Component
    {
        [field: SerializeField] public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;

        [field: SerializeField] public Vector3 center { get; set; }

        // Where the ray enters the box (center and size in the object's local space), as a distance along it;
        // 0 when it starts inside. The ray is taken into local space, where the box is axis-aligned.
        internal bool Enter(Ray ray, out float distance)
        {
            Vector3 start = transform.InverseTransformPoint(ray.origin);
            Vector3 along = transform.InverseTransformPoint(ray.origin + ray.direction) - start;
            start -= center;
            float[] origin = { start.x, start.y, start.z }, step = { along.x, along.y, along.z }, halves = { size.x / 2f, size.y / 2f, size.z / 2f };
            float near = 0f, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis], d = step[axis], half = Mathf.Abs(halves[axis]);
                if (Mathf.Abs(d) < 1e-9f)
                {
                    if (o < -half || o > half)
                    {
                        distance = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (-half - o) / d, t2 = (half - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }
}
