// Stand-in for the Unity engine's physics and motion: box and sphere colliders with trigger messages,
// raycasts, layers, rigidbodies that fall to the ground at y = 0, nav agents that walk straight to their
// destination, and a pinhole camera whose press ray sends OnMouseDown. Plain shapes, no solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.IsPrefab; } }
        internal virtual bool Contains(Vector3 p) { return false; }
        /// <summary>Distance along the ray to where it enters, or -1.</summary>
        internal virtual float Enter(Ray ray, out Vector3 normal) { normal = Vector3.zero; return -1; }
        internal Vector3 Center(Vector3 local) { return transform.position + transform.rotation * local; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        /// <summary>
        /// Box size and sphere radius are used as given in this stub, unlike Unity, which scales
        /// them by the transform's scale.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Local(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - Center(center)); }

        internal override bool Contains(Vector3 p)
        {
            Vector3 l = Local(p);
            return Mathf.Abs(l.x) <= size.x / 2 && Mathf.Abs(l.y) <= size.y / 2 && Mathf.Abs(l.z) <= size.z / 2;
        }

        internal Vector3 Closest(Vector3 p)
        {
            Vector3 l = Local(p);
            l = new Vector3(Mathf.Clamp(l.x, -size.x / 2, size.x / 2), Mathf.Clamp(l.y, -size.y / 2, size.y / 2), Mathf.Clamp(l.z, -size.z / 2, size.z / 2));
            return Center(center) + transform.rotation * l;
        }

        internal override float Enter(Ray ray, out Vector3 normal)
        {
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 o = Local(ray.origin), d = inv * ray.direction;
            float near = float.MinValue, far = float.MaxValue;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                float half = size[i] / 2;
                if (Mathf.Abs(d[i]) < 1e-7f) { if (Mathf.Abs(o[i]) > half) { normal = Vector3.zero; return -1; } continue; }
                float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > near) { near = t1; axis = i; }
                far = Math.Min(far, t2);
            }
            Vector3 n = axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward;
            normal = transform.rotation * (d[axis] > 0 ? -n : n);
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override bool Contains(Vector3 p) { return Vector3.Distance(p, Center(center)) <= radius; }

        internal override float Enter(Ray ray, out Vector3 normal)
        {
            Vector3 c = Center(center), oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), disc = b * b - (oc.sqrMagnitude - radius * radius);
            float t = disc < 0 ? -1 : -b - Mathf.Sqrt(disc);
            normal = t < 0 ? Vector3.zero : (ray.origin + ray.direction * t - c).normalized;
            return t;
        }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true, isKinematic;
        public float mass = 1;

        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += force * ((mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass); }
        public void AddTorque(float x, float y, float z, ForceMode mode) { if (!isKinematic) angularVelocity += new Vector3(x, y, z) * ((mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass); }

        internal void Move(float dt)
        {
            if (isKinematic || dt <= 0) return;
            if (useGravity) velocity += new Vector3(0, -9.81f * dt, 0);
            Vector3 p = transform.position + velocity * dt;
            transform.rotation = transform.rotation * Quaternion.Euler(angularVelocity * (dt * Mathf.Rad2Deg));
            if (useGravity && p.y <= 0) { p.y = 0; velocity = angularVelocity = Vector3.zero; }
            transform.position = p;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasPath;

        /// <summary>
        /// This always returns true; Unity's returns false when the destination cannot be
        /// requested, as for an agent that is not on a NavMesh.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }

        public float remainingDistance
        {
            get { if (!hasPath) return 0; Vector3 d = destination - transform.position; d.y = 0; return d.magnitude; }
        }

        internal void Move(float dt)
        {
            if (!hasPath || !isActiveAndEnabled) return;
            Vector3 d = destination - transform.position;
            d.y = 0;
            float step = speed * dt;
            if (d.magnitude <= step) { transform.position += d; hasPath = false; return; }
            transform.position += d.normalized * step;
            if (step > 0) transform.rotation = Quaternion.LookRotation(d);
        }
    }

    public static class LayerMask
    {
        /// <summary>Host: the layer names, by number, as the project's settings declare them.</summary>
        public static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int i = Array.IndexOf(names, n); if (i >= 0) mask |= 1 << i; }
            return mask;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers); }

        /// <summary>The nearest collider the ray enters; one around the origin is left out.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(ray.origin)) continue;
                float t = c.Enter(ray, out Vector3 normal);
                if (t >= 0 && t <= maxDistance && t < hit.distance)
                    hit = new RaycastHit { collider = c, distance = t, normal = normal, point = ray.origin + ray.direction * t };
            }
            return hit.collider != null;
        }

        static List<Collider> Colliders()
        {
            return Host.Live().SelectMany(go => go.components.OfType<Collider>()).Where(c => c.Live).ToList();
        }

        internal static void Step()
        {
            // Bodies and agents move by Time.deltaTime once per call, whereas Unity advances
            // physics in fixed steps of Time.fixedDeltaTime.
            float dt = Time.deltaTime;
            foreach (GameObject go in Host.Live().Where(g => g.activeInHierarchy))
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Rigidbody body) body.Move(dt);
                    if (c is NavMeshAgent agent) agent.Move(dt);
                }

            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            // Any pair with a trigger gets messages here, with no Rigidbody needed; Unity sends
            // trigger messages only when at least one of the two objects has a Rigidbody.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
                        now.Add((all[i], all[j]));
            foreach ((Collider a, Collider b) in now.ToArray())
                if (!touching.Contains((a, b))) Send(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.ToArray())
                if (!now.Contains((a, b)) && a.Live && b.Live) Send(a, b, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now.Where(p => p.Item1.Live && p.Item2.Live));

            Camera cam = Camera.main;
            if (Input.GetMouseButtonDown(0) && cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                foreach (Component c in hit.collider.gameObject.components.ToArray()) Host.Call(c, "OnMouseDown", null);
        }

        static void Send(Collider a, Collider b, string message)
        {
            foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour && a.Live) Host.Call(c, message, b);
            foreach (Component c in b.gameObject.components.ToArray()) if (c is MonoBehaviour && b.Live) Host.Call(c, message, a);
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(sa.Center(sa.center), sb.Center(sb.center)) <= sa.radius + sb.radius;
            if (a is BoxCollider && b is SphereCollider) return Overlap(b, a);
            if (a is SphereCollider s && b is BoxCollider box)
                return Vector3.Distance(box.Closest(s.Center(s.center)), s.Center(s.center)) <= s.radius;
            return BoxesOverlap((BoxCollider)a, (BoxCollider)b);
        }

        /// <summary>Separating axis test of two oriented boxes.</summary>
        static bool BoxesOverlap(BoxCollider a, BoxCollider b)
        {
            Vector3[] ax = { a.transform.right, a.transform.rotation * Vector3.up, a.transform.forward };
            Vector3[] bx = { b.transform.right, b.transform.rotation * Vector3.up, b.transform.forward };
            List<Vector3> axes = new List<Vector3>(ax.Concat(bx));
            foreach (Vector3 u in ax) foreach (Vector3 v in bx) { Vector3 c = Vector3.Cross(u, v); if (c.sqrMagnitude > 1e-6f) axes.Add(c.normalized); }
            Vector3 between = b.Center(b.center) - a.Center(a.center);
            foreach (Vector3 axis in axes)
            {
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++) { ra += Mathf.Abs(Vector3.Dot(ax[i], axis)) * a.size[i] / 2; rb += Mathf.Abs(Vector3.Dot(bx[i], axis)) * b.size[i] / 2; }
                if (Mathf.Abs(Vector3.Dot(between, axis)) > ra + rb) return false;
            }
            return true;
        }
    }

    /// <summary>A plain pinhole camera at its transform (or an orthographic one).</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.Live())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float Aspect { get { return (float)Screen.width / Screen.height; } }
        float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        Vector2 Ndc(Vector3 p) { return new Vector2(p.x / Screen.width * 2 - 1, p.y / Screen.height * 2 - 1); }

        public Ray ScreenPointToRay(Vector3 screen)
        {
            Vector2 n = Ndc(screen);
            if (orthographic) return new Ray(ScreenToWorldPoint(screen), transform.forward);
            // The perspective ray starts at the camera's position here; Unity's starts on the near
            // clipping plane.
            return new Ray(transform.position, transform.rotation * new Vector3(n.x * Tan * Aspect, n.y * Tan, 1));
        }

        /// <summary>screen.z is the depth in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector2 n = Ndc(screen);
            Vector3 local = orthographic
                ? new Vector3(n.x * orthographicSize * Aspect, n.y * orthographicSize, screen.z)
                : new Vector3(n.x * Tan * Aspect * screen.z, n.y * Tan * screen.z, screen.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float sx = orthographic ? orthographicSize * Aspect : Tan * Aspect * l.z, sy = orthographic ? orthographicSize : Tan * l.z;
            return new Vector3((l.x / sx + 1) / 2 * Screen.width, (l.y / sy + 1) / 2 * Screen.height, l.z);
        }
    }
}
