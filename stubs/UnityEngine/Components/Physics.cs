// Stand-in for Unity's colliders, Rigidbody, RaycastHit and Physics raycasts: no simulation; rays meet box colliders as their boxes and other colliders as their bounds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            // This is always null here, whereas Unity gives the Rigidbody on the collider's object
            // or a parent.
            get { return null; }
        }

        /// <summary>
        /// World-space axis-aligned box around the collider.
        /// </summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Abs(transform.lossyScale)); }
        }

        /// <summary>
        /// Where a ray first enters the collider; a ray that starts inside does not hit.
        /// </summary>
        internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            Bounds b = bounds;
            if (Physics.Slab(ray.origin, ray.direction, b.min, b.max, out distance, out int axis, out float sign))
            {
                normal = Vector3.zero;
                normal[axis] = sign;
                return true;
            }
            normal = Vector3.zero;
            return false;
        }

        // The axis-aligned world box around a local box of this transform.
        internal Bounds WorldBox(Vector3 center, Vector3 size)
        {
            Matrix4x4 m = transform.localToWorldMatrix;
            Vector3 e = size * 0.5f;
            Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                b.Encapsulate(m.MultiplyPoint3x4(corner));
            }
            return b;
        }

        internal static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get { return WorldBox(center, size); }
        }

        /// <summary>
        /// The ray against the oriented box, in the box's local space.
        /// </summary>
        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            Matrix4x4 toLocal = transform.worldToLocalMatrix;
            Vector3 origin = toLocal.MultiplyPoint3x4(ray.origin);
            Vector3 direction = toLocal.MultiplyVector(ray.direction);
            Vector3 e = size * 0.5f;
            normal = Vector3.zero;
            if (!Physics.Slab(origin, direction, center - Abs(e), center + Abs(e), out distance, out int axis, out float sign))
            {
                return false;
            }
            // A local face normal goes to world space through the transpose of worldToLocal.
            normal = (sign * new Vector3(toLocal[axis, 0], toLocal[axis, 1], toLocal[axis, 2])).normalized;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = Abs(transform.lossyScale);
                float r = radius * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z));
                return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * r));
            }
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;

        /// <summary>
        /// The axis of the capsule: 0 X, 1 Y, 2 Z.
        /// </summary>
        public int direction = 1;

        public override Bounds bounds
        {
            get
            {
                Vector3 size = Vector3.one * (2f * radius);
                size[direction] = Mathf.Max(height, 2f * radius);
                return WorldBox(center, size);
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        public override Bounds bounds
        {
            get
            {
                // The renderer's box stands in for the mesh, so sharedMesh is never read for hits.
                Renderer renderer = GetComponent<Renderer>();
                return renderer != null ? renderer.bounds : base.bounds;
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }

        public Collider collider
        {
            get { return m_Collider; }
        }

        public Transform transform
        {
            get { return m_Collider != null ? m_Collider.transform : null; }
        }

        public Rigidbody rigidbody
        {
            // This is always null here, whereas Unity gives the Rigidbody attached to the hit
            // collider.
            get { return null; }
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray, out RaycastHit hit, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        }

        /// <summary>
        /// Every enabled collider of an active object on the mask that the ray enters within
        /// maxDistance, nearest first.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (ray.direction == Vector3.zero)
            {
                return hits.ToArray();
            }
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled || !collider.gameObject.activeInHierarchy || ((1 << collider.gameObject.layer) & layerMask) == 0)
                {
                    continue;
                }
                if (collider.Intersect(ray, out float distance, out Vector3 normal) && distance <= maxDistance)
                {
                    hits.Add(new RaycastHit { m_Collider = collider, point = ray.GetPoint(distance), normal = normal, distance = distance });
                }
            }
            // Hits are sorted nearest first, an order that Unity's RaycastAll does not promise.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        /// <summary>
        /// Slab test of the ray origin + t * direction against the box min..max: the entry t
        /// (false when the origin is inside or the box is missed), the axis of the entry face and
        /// the sign of its outward normal.
        /// </summary>
        internal static bool Slab(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float distance, out int axis, out float sign)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0f;
            axis = 0;
            sign = -1f;
            for (int i = 0; i < 3; i++)
            {
                float o = origin[i], d = direction[i];
                if (Mathf.Abs(d) < 1e-12f)
                {
                    if (o < min[i] || o > max[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                float s = -1f;
                if (t1 > t2)
                {
                    float t = t1;
                    t1 = t2;
                    t2 = t;
                    s = 1f;
                }
                if (t1 > near)
                {
                    near = t1;
                    axis = i;
                    sign = s;
                }
                far = Mathf.Min(far, t2);
            }
            if (near > far || near < 0f)
            {
                return false;
            }
            distance = near;
            return true;
        }
    }
}
