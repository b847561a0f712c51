// Stand-in for the Unity engine (not Unity's code): plain 2D physics. Bodies fall and move, springs
// pull, colliders report overlaps that begin (OnTriggerEnter2D) and bounce bodies off solid ones.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;
    }

    /// <summary>Pulls its dynamic body toward the connected body like a spring of rest length 0.</summary>
    public class SpringJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        /// <summary>Oscillations per second.</summary>
        public float frequency = 1f;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }

        /// <summary>The point of this collider nearest to p.</summary>
        internal abstract Vector2 Closest(Vector2 p);

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb)
                        return rb;
                return null;
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        /// <summary>
        /// The radius is used as set, not scaled by the transform, unlike Unity, where a circle
        /// collider grows with its object's scale.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position, new Vector3(2 * radius, 2 * radius));

        internal override Vector2 Closest(Vector2 p)
        {
            Vector2 d = p - (Vector2)transform.position;
            return d.magnitude <= radius ? p : (Vector2)transform.position + d.normalized * radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        /// <summary>
        /// The box stays axis-aligned around the position, ignoring rotation and scale, unlike
        /// Unity's BoxCollider2D, which turns and scales with its transform.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position, size);

        internal override Vector2 Closest(Vector2 p)
        {
            Bounds b = bounds;
            return new Vector2(System.Math.Clamp(p.x, b.min.x, b.max.x), System.Math.Clamp(p.y, b.min.y, b.max.y));
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        Vector2[] World => points.Select(p => (Vector2)(transform.position + transform.rotation * p)).ToArray();

        public override Bounds bounds
        {
            get
            {
                Vector2[] w = World;
                var min = new Vector2(w.Min(p => p.x), w.Min(p => p.y));
                var max = new Vector2(w.Max(p => p.x), w.Max(p => p.y));
                return new Bounds((min + max) / 2f, max - min);
            }
        }

        internal override Vector2 Closest(Vector2 p)
        {
            Vector2[] w = World;
            Vector2 best = w[0];
            for (int i = 0; i + 1 < w.Length; i++)
            {
                Vector2 d = w[i + 1] - w[i];
                float t = d.sqrMagnitude == 0f ? 0f : System.Math.Clamp(Vector2.Dot(p - w[i], d) / d.sqrMagnitude, 0f, 1f);
                Vector2 q = w[i] + d * t;
                if ((q - p).sqrMagnitude < (best - p).sqrMagnitude)
                    best = q;
            }
            return best;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default" };

        /// <summary>The project's layer of that name (the host names them, as Unity's project settings do).</summary>
        public static int NameToLayer(string name)
        {
            // A name that is not yet known is added as a new layer and its index returned, unlike
            // Unity, which returns -1 for a layer the project does not define.
            if (!layers.Contains(name))
                layers.Add(name);
            return layers.IndexOf(name);
        }

        public static int GetMask(params string[] names) => names.Where(layers.Contains).Sum(n => 1 << layers.IndexOf(n));
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0f, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<T> Live<T>() where T : Component =>
            Engine.objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in Live<Rigidbody2D>())
            {
                SpringJoint2D joint = rb.GetComponent<SpringJoint2D>();
                if (!rb.isKinematic)
                {
                    rb.velocity += gravity * rb.gravityScale * dt;
                    if (joint != null && joint.enabled && joint.connectedBody != null)
                    {
                        float w = 2f * Mathf.PI * joint.frequency;
                        rb.velocity += ((Vector2)joint.connectedBody.transform.position - (Vector2)rb.transform.position) * (w * w * dt);
                    }
                }
                rb.transform.position += (Vector3)(rb.velocity * dt);
            }

            List<Collider2D> colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb || !Overlap(a, b))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        Bounce(ra, a, b);
                        Bounce(rb, b, a);
                    }
                    // Two solid colliders also get OnTriggerEnter2D here, where Unity sends
                    // OnCollisionEnter2D between non-trigger colliders.
                    Enter(a, b, ra);
                    Enter(b, a, rb);
                }
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca)
                return ((Vector2)a.transform.position - b.Closest(a.transform.position)).magnitude < ca.radius;
            if (b is CircleCollider2D)
                return Overlap(b, a);
            Bounds p = a.bounds, q = b.bounds;
            return p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y;
        }

        // A dynamic body that runs into a solid collider has its velocity reflected.
        static void Bounce(Rigidbody2D body, Collider2D own, Collider2D other)
        {
            if (body == null || body.isKinematic)
                return;
            Vector2 n = ((Vector2)own.transform.position - other.Closest(own.transform.position)).normalized;
            float into = Vector2.Dot(body.velocity, n);
            if (into < 0f)
                body.velocity -= n * (2f * into);
        }

        // To the collider's object and to the nearest parent with a Rigidbody2D (compound bodies).
        static void Enter(Collider2D own, Collider2D other, Rigidbody2D body)
        {
            Engine.SendAll(own.gameObject, "OnTriggerEnter2D", other);
            if (body != null && body.gameObject != own.gameObject)
                Engine.SendAll(body.gameObject, "OnTriggerEnter2D", other);
        }

        /// <summary>The nearest enabled collider on the mask's layers that the ray meets within distance (against its bounds).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = distance;
            Vector2 d = direction.normalized;
            foreach (Collider2D c in Live<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Bounds b = c.bounds;
                float enter = 0f, exit = distance;
                if (Slab(origin.x, d.x, b.min.x, b.max.x, ref enter, ref exit) && Slab(origin.y, d.y, b.min.y, b.max.y, ref enter, ref exit) && enter <= nearest)
                {
                    nearest = enter;
                    hit.collider = c;
                    hit.point = origin + d * enter;
                }
            }
            return hit;
        }

        static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
        {
            if (System.Math.Abs(d) < 1e-9f)
                return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }

        /// <summary>The object whose collider holds the point, nearest the camera first.</summary>
        internal static GameObject ObjectAt(Vector2 point) =>
            Live<Collider2D>().Where(c => (c.Closest(point) - point).sqrMagnitude < 1e-8f)
                .OrderBy(c => c.transform.position.z).FirstOrDefault()?.gameObject;
    }
}
