// Stand-in for the Unity engine (not Unity's code): box colliders that stay axis-aligned,
// rigidbodies with gravity and forces, trigger messages and raycasts. Enough for walking on the
// ground, carrying and throwing things and walking into triggers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse, VelocityChange }

    /// <summary>
    /// Size and center make a box that stays axis-aligned and ignores the transform's rotation and
    /// scale, unlike a Unity BoxCollider, which turns and scales with its transform.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;
        public bool isTrigger;

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
        internal bool Live => !destroyed && gameObject.activeInHierarchy;
        internal Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal bool Overlaps(Collider o) =>
            min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
        internal bool Contains(Vector3 p) =>
            min.x <= p.x && p.x <= max.x && min.y <= p.y && p.y <= max.y && min.z <= p.z && p.z <= max.z;
        public override string ToString() => $"Collider: size {size}{(isTrigger ? ", trigger" : "")}";
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// angularVelocity and freezeRotation are stored but never applied to the rotation, unlike
        /// Unity, which turns a body by its angular velocity.
        /// </summary>
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
        Vector3 force;

        // Force acts over the next physics step; Impulse and VelocityChange act at once.
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force) force += f;
            else velocity += mode == ForceMode.Impulse ? f / mass : f;
        }

        internal void Step(float dt, List<Collider> solids)
        {
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
            velocity += force / mass * dt;
            force = Vector3.zero;
            transform.position += velocity * dt;
            Collider own = GetComponent<Collider>();
            if (own == null || !own.Live || own.isTrigger || !detectCollisions) return;
            // Overlapping solids only push the body out along one axis and zero that velocity
            // component; no OnCollisionEnter message is sent, unlike Unity, which sends it to both
            // objects.
            foreach (Collider other in solids.Where(c => c.transform.root != transform.root && c.Overlaps(own)))
            {
                // Out along the axis of least overlap.
                float[] push = { other.max.x - own.min.x, other.min.x - own.max.x, other.max.y - own.min.y, other.min.y - own.max.y, other.max.z - own.min.z, other.min.z - own.max.z };
                int axis = Enumerable.Range(0, 6).OrderBy(i => System.Math.Abs(push[i])).First();
                Vector3 move = axis < 2 ? new Vector3(push[axis], 0, 0) : axis < 4 ? new Vector3(0, push[axis], 0) : new Vector3(0, 0, push[axis]);
                transform.position += move;
                if (axis < 2) velocity.x = 0;
                else if (axis < 4) velocity.y = 0;
                else velocity.z = 0;
            }
        }
        public override string ToString() => $"Rigidbody: velocity {velocity}{(isKinematic ? ", kinematic" : "")}{(useGravity ? "" : ", no gravity")}";
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public static class Physics
    {
        internal static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider trigger, Collider other)>();

        static List<Collider> Live() => Host.components.OfType<Collider>().Where(c => c.Live).ToList();

        // Moves the bodies, then sends OnTriggerEnter and OnTriggerExit to both objects when a
        // trigger starts or stops overlapping a collider that has a Rigidbody.
        internal static void Step()
        {
            List<Collider> live = Live(), solids = live.Where(c => !c.isTrigger).ToList();
            foreach (Rigidbody rb in Host.components.OfType<Rigidbody>().Where(r => !r.isKinematic && r.gameObject.activeInHierarchy).ToList())
                rb.Step(Time.deltaTime, solids);
            List<Collider> bodies = solids.Where(o => o.attachedRigidbody != null).ToList();
            var now = new HashSet<(Collider trigger, Collider other)>(
                from t in live where t.isTrigger
                from o in bodies where o.gameObject != t.gameObject && t.Overlaps(o)
                select (t, o));
            foreach (var pair in now.Except(touching).ToList())
            {
                Host.Send(pair.trigger.gameObject, "OnTriggerEnter", pair.other);
                Host.Send(pair.other.gameObject, "OnTriggerEnter", pair.trigger);
            }
            foreach (var pair in touching.Except(now).Where(p => p.trigger.Live && p.other.Live).ToList())
            {
                Host.Send(pair.trigger.gameObject, "OnTriggerExit", pair.other);
                Host.Send(pair.other.gameObject, "OnTriggerExit", pair.trigger);
            }
            touching = now;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance);

        // The nearest solid collider along the ray, skipping one that holds the ray's origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Live().Where(c => !c.isTrigger && !c.Contains(origin)))
            {
                float near = 0, far = float.MaxValue;
                Vector3 min = c.min, max = c.max;
                bool hit = Slab(origin.x, d.x, min.x, max.x, ref near, ref far) && Slab(origin.y, d.y, min.y, max.y, ref near, ref far) && Slab(origin.z, d.z, min.z, max.z, ref near, ref far);
                if (hit && near <= best)
                {
                    best = near;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (System.Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = System.Math.Max(near, System.Math.Min(t1, t2));
            far = System.Math.Min(far, System.Math.Max(t1, t2));
            return near <= far;
        }
    }
}
