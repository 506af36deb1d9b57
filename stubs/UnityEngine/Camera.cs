// Stand-in for the Unity 4 Camera (perspective), colliders and Physics.Raycast against boxes.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        float? _aspect;
        public float aspect { get { return _aspect ?? (float)Screen.width / Screen.height; } set { _aspect = value; } }

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                return Engine.all.Where(g => !g.dead && g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        // Looks along its transform's +z; screen origin bottom-left, in pixels.
        public Ray ScreenPointToRay(Vector3 p)
        {
            float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var d = new Vector3((p.x / Screen.width * 2 - 1) * t * aspect, (p.y / Screen.height * 2 - 1) * t, 1);
            // The ray starts at the camera's position, whereas Unity's starts on the near clip
            // plane; the direction is the same.
            return new Ray(transform.position, transform.rotation * d);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3((l.x / (l.z * t * aspect) + 1) / 2 * Screen.width, (l.y / (l.z * t) + 1) / 2 * Screen.height, l.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        // The nearest enabled BoxCollider of an active object; the box lives in its transform's space.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            // Only BoxColliders are tested and there is no layer mask, so colliders of other types
            // are never hit, unlike Unity.
            foreach (var g in Engine.all)
            {
                if (g.dead || !g.activeInHierarchy) continue;
                foreach (var box in g.comps.OfType<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    var o = g.transform.InverseTransformPoint(ray.origin);
                    var d = g.transform.InverseTransformPoint(ray.origin + ray.direction) - o;
                    float near = float.NegativeInfinity, far = float.PositiveInfinity;
                    for (int i = 0; i < 3; i++)
                    {
                        float lo = box.center[i] - Mathf.Abs(box.size[i]) / 2, hi = box.center[i] + Mathf.Abs(box.size[i]) / 2;
                        if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < lo || o[i] > hi) far = -1; continue; }
                        float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                        near = Mathf.Max(near, Mathf.Min(t1, t2));
                        far = Mathf.Min(far, Mathf.Max(t1, t2));
                    }
                    if (near > far || near < 0 || near >= best) continue;
                    best = near;
                    hitInfo = new RaycastHit { collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
