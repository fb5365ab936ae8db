// Stand-in for UnityEngine physics: colliders with box bounds, Rigidbody (velocity moved each fixed step), WheelCollider, ConfigurableJoint (holds its body to the connected one), ConstantForce, Physics.Raycast against collider boxes, and the trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    /// <summary>An axis-aligned box in world space.</summary>
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects(Bounds o)
        {
            Vector3 a0 = min, a1 = max, b0 = o.min, b1 = o.max;
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        /// <summary>The distance along the ray at which it enters the box; false when it misses or starts inside.</summary>
        internal bool Entry(Vector3 origin, Vector3 dir, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 lo = min, hi = max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (origin[i] < lo[i] || origin[i] > hi[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public struct JointSpring
    {
        public float spring, damper;
    }

    /// <summary>What OnCollisionEnter receives; the stand-in sends no collision messages.</summary>
    public class Collision { }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    /// <summary>A collider: a box for the triggers and raycasts (1x1x1 at its transform unless a BoxCollider says otherwise).</summary>
    public class Collider : Component
    {
        static Collider() { Physics.Install(); }

        public bool enabled = true;
        public bool isTrigger;

        /// <summary>The Rigidbody on this object or the nearest parent that has one.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.gameObject.FindComponent(typeof(Rigidbody)) is Rigidbody rb && !rb.destroyed) return rb;
                return null;
            }
        }

        internal virtual Vector3 boxCenter { get { return Vector3.zero; } }
        internal virtual Vector3 boxSize { get { return Vector3.one; } }

        /// <summary>The world box around the collider's local box, as the transform scales, turns and places it.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 c = boxCenter, h = boxSize * 0.5f, lo = Vector3.zero, hi = Vector3.zero;
                for (int i = 0; i < 8; i++)
                {
                    var corner = new Vector3(c.x + ((i & 1) == 0 ? -h.x : h.x), c.y + ((i & 2) == 0 ? -h.y : h.y), c.z + ((i & 4) == 0 ? -h.z : h.z));
                    Vector3 w = transform.TransformPoint(corner);
                    lo = i == 0 ? w : Vector3.Min(lo, w);
                    hi = i == 0 ? w : Vector3.Max(hi, w);
                }
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }

        internal bool Counts { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 boxCenter { get { return center; } }
        internal override Vector3 boxSize { get { return size; } }
    }

    public class MeshCollider : Collider { }

    /// <summary>A wheel: suspension values as set; rpm from its body's speed, grounded when a collider lies within reach below it.</summary>
    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.1f;
        public JointSpring suspensionSpring;
        public float brakeTorque, steerAngle;

        public float rpm
        {
            get
            {
                Rigidbody rb = attachedRigidbody;
                if (rb == null || radius <= 0) return 0;
                return Vector3.Dot(rb.velocity, transform.forward) / (2 * Mathf.PI * radius) * 60;
            }
        }

        public bool isGrounded { get { return Ground(out RaycastHit _); } }

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            if (!Ground(out RaycastHit ground)) return false;
            hit.point = ground.point;
            return true;
        }

        bool Ground(out RaycastHit hit)
        {
            return Physics.Cast(transform.TransformPoint(center), -transform.up, out hit, suspensionDistance + radius, Physics.DefaultRaycastLayers, attachedRigidbody);
        }
    }

    /// <summary>A body the physics step moves by its velocity (and turns by its angular velocity) unless kinematic.</summary>
    public class Rigidbody : Component
    {
        static Rigidbody() { Physics.Install(); }

        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f;
        public float maxAngularVelocity = 7f;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity += Change(force, mode);
        }

        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }

        /// <summary>Turns as a body whose inertia is its mass about every axis.</summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (!isKinematic) angularVelocity += Change(torque, mode);
        }

        Vector3 Change(Vector3 v, ForceMode mode)
        {
            float m = mass > 0 ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: return v * (Time.fixedDeltaTime / m);
                case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
                case ForceMode.Impulse: return v / m;
                default: return v;
            }
        }

        internal void Move(float dt)
        {
            transform.position += velocity * dt;
            angularVelocity = Vector3.ClampMagnitude(angularVelocity, maxAngularVelocity);
            float rate = angularVelocity.magnitude;
            if (rate > 0) transform.rotation = Quaternion.AngleAxis(rate * dt * Mathf.Rad2Deg, angularVelocity / rate) * transform.rotation;
        }
    }

    /// <summary>A joint that holds its body where it stood against the connected body when they were joined (no breaking).</summary>
    public class ConfigurableJoint : Component
    {
        Rigidbody body;
        Vector3 offset;
        Quaternion turn;
        public float breakForce = float.PositiveInfinity;

        public Rigidbody connectedBody
        {
            get { return body; }
            set
            {
                body = value;
                if (value == null) return;
                offset = value.transform.InverseTransformPoint(transform.position);
                turn = Quaternion.Inverse(value.transform.rotation) * transform.rotation;
            }
        }

        internal void Follow()
        {
            if (body == null) return;
            transform.position = body.transform.TransformPoint(offset);
            transform.rotation = body.transform.rotation * turn;
        }
    }

    public class ConstantForce : Behaviour { }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Hooks the step into the player loop; the Collider and Rigidbody types do it when first used, and again is harmless.</summary>
        public static void Install()
        {
            EngineLoop.PhysicsStep -= Step;
            EngineLoop.PhysicsStep += Step;
            EngineLoop.OnReset -= Forget;
            EngineLoop.OnReset += Forget;
        }

        static void Forget() { touching.Clear(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(origin, direction, out hitInfo, maxDistance, layerMask, null);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, null);
        }

        /// <summary>The nearest collider box the ray enters within reach, on a layer of the mask; a box holding the origin is not hit, nor a collider of the ignored body.</summary>
        internal static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask, Rigidbody ignore)
        {
            hit = new RaycastHit();
            if (direction.sqrMagnitude == 0) return false;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (ignore != null && c.attachedRigidbody == ignore) continue;
                if (c.bounds.Entry(origin, dir, out float d) && d <= best)
                {
                    best = d;
                    hit = new RaycastHit { point = origin + dir * d, distance = d, collider = c };
                }
            }
            return hit.collider != null;
        }

        static List<Collider> Colliders()
        {
            return EngineLoop.Live().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider>()).Where(c => c.Counts).ToList();
        }

        /// <summary>One fixed step: bodies move, then trigger pairs that began, go on or ended send their messages.</summary>
        static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (GameObject go in EngineLoop.Live().Where(g => g.activeInHierarchy))
                foreach (Rigidbody rb in go.components.OfType<Rigidbody>().ToList())
                    if (!rb.isKinematic && !rb.destroyed) rb.Move(dt);
            foreach (GameObject go in EngineLoop.Live().Where(g => g.activeInHierarchy))
                foreach (ConfigurableJoint joint in go.components.OfType<ConfigurableJoint>().ToList()) joint.Follow();

            List<Collider> all = Colliders();
            Bounds[] boxes = all.Select(c => c.bounds).ToArray();
            Rigidbody[] bodies = all.Select(c => c.attachedRigidbody).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    // Unity reports a trigger only where a Rigidbody takes part, and never between colliders of one body.
                    if ((ReferenceEquals(ra, null) && ReferenceEquals(rb, null)) || ReferenceEquals(ra, rb)) continue;
                    if (boxes[i].Intersects(boxes[j])) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }

            var ended = touching.Where(p => !now.Contains(p)).ToList();
            var stayed = touching.Where(now.Contains).ToList();
            var began = now.Where(p => !touching.Contains(p)).ToList();
            touching.Clear();
            touching.UnionWith(now);
            // As in Unity, a pair that ends because a collider was disabled, deactivated or destroyed sends no exit.
            foreach (var p in ended)
                if (p.Item1.Counts && p.Item2.Counts) Send(p, "OnTriggerExit");
            foreach (var p in stayed) Send(p, "OnTriggerStay");
            foreach (var p in began) Send(p, "OnTriggerEnter");
        }

        static void Send((Collider, Collider) pair, string message)
        {
            Notify(pair.Item1, pair.Item2, message);
            Notify(pair.Item2, pair.Item1, message);
        }

        /// <summary>As Unity does: a trigger's own object and its body's object hear of the other; a plain collider's body (or, with none, its object) hears of the trigger.</summary>
        static void Notify(Collider self, Collider other, string message)
        {
            var targets = new List<GameObject>();
            Rigidbody body = self.attachedRigidbody;
            if (self.isTrigger || body == null) targets.Add(self.gameObject);
            if (body != null && !targets.Contains(body.gameObject)) targets.Add(body.gameObject);
            foreach (GameObject go in targets)
                if (!go.destroyed && go.activeInHierarchy) go.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }
    }

    public partial class Component
    {
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public sealed partial class GameObject
    {
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }
}
