// Stand-in for UnityEngine's physics: colliders (sphere, capsule), Rigidbody, Collision and Physics,
// with the trigger and collision messages; solid colliders are pushed apart.
using System;
using System.Collections.Generic;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // The segment and the radius of the shape in world space.
        internal virtual (Vector3, Vector3, float) Shape() => (transform.position, transform.position, 0);
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override (Vector3, Vector3, float) Shape()
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return (transform.position, transform.position, r);
        }
    }

    // Along the object's up.
    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        internal override (Vector3, Vector3, float) Shape()
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
            float half = Math.Max(0, height * Math.Abs(s.y) / 2 - r);
            Vector3 axis = transform.up * half;
            return (transform.position - axis, transform.position + axis, r);
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void MovePosition(Vector3 position) => transform.position = position;

        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // ForceMode.Force and ForceMode.Acceleration change nothing in this stub, unlike
            // Unity, which applies them over the physics step.
            if (mode == ForceMode.VelocityChange) velocity += force;
            else if (mode == ForceMode.Impulse) velocity += force / mass;
        }

        /// <summary>
        /// The position is ignored, so no spin is added, unlike Unity, which also gives torque when
        /// the point is off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) => AddForce(force, mode);
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<(Collider, Vector3, Vector3, float)> Live()
        {
            var list = new List<(Collider, Vector3, Vector3, float)>();
            foreach (Component component in GameLoop.components)
            {
                if (component is Collider c && c.enabled && c.gameObject.activeInHierarchy)
                {
                    var (a, b, r) = c.Shape();
                    list.Add((c, a, b, r));
                }
            }
            return list;
        }

        // Each Rigidbody moves by its velocity, then every pair of colliders is tested.
        internal static void Step()
        {
            foreach (Component component in GameLoop.components.ToArray())
            {
                if (component is Rigidbody body && body.gameObject.activeInHierarchy)
                {
                    // No gravity or drag is applied here, unlike Unity, where a Rigidbody falls by
                    // default.
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                }
            }
            List<(Collider, Vector3, Vector3, float)> live = Live();
            var now = new HashSet<(Collider, Collider)>();
            var messages = new List<(Collider, Collider, string)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    var (c1, a1, b1, r1) = live[i];
                    var (c2, a2, b2, r2) = live[j];
                    // Pairs with no Rigidbody on either side still get messages in this stub,
                    // unlike Unity, which sends trigger and collision messages only when at least
                    // one side has a Rigidbody.
                    if (c1.gameObject == c2.gameObject || SegmentDistance(a1, b1, a2, b2) > r1 + r2) continue;
                    now.Add((c1, c2));
                    bool trigger = c1.isTrigger || c2.isTrigger;
                    if (!touching.Contains((c1, c2)))
                    {
                        messages.Add((c1, c2, trigger ? "OnTriggerEnter" : "OnCollisionEnter"));
                    }
                    else if (trigger)
                    {
                        // Solid pairs get only OnCollisionEnter in this stub, unlike Unity, which
                        // also sends OnCollisionStay and OnCollisionExit.
                        messages.Add((c1, c2, "OnTriggerStay"));
                    }
                }
            }
            foreach (var pair in touching)
            {
                var (c1, c2) = pair;
                if (!now.Contains(pair) && (c1.isTrigger || c2.isTrigger) && live.Exists(l => l.Item1 == c1) && live.Exists(l => l.Item1 == c2))
                {
                    messages.Add((c1, c2, "OnTriggerExit"));
                }
            }
            touching = now;
            // Solid colliders apart, in a few passes for crowds, as a solver iterates.
            List<Collider> solid = live.ConvertAll(l => l.Item1).FindAll(c => !c.isTrigger);
            for (int pass = 0; pass < 6; pass++)
            {
                for (int i = 0; i < solid.Count; i++)
                {
                    for (int j = i + 1; j < solid.Count; j++)
                    {
                        if (solid[i].gameObject != solid[j].gameObject) Separate(solid[i], solid[j]);
                    }
                }
            }
            foreach (var (c1, c2, message) in messages)
            {
                Send(c1, c2, message);
                Send(c2, c1, message);
            }
        }

        // Moves two overlapping solid colliders apart in the ground plane until they just touch,
        // the overlap shared in inverse proportion to the masses of their bodies.
        static void Separate(Collider c1, Collider c2)
        {
            Rigidbody b1 = c1.GetComponent<Rigidbody>(), b2 = c2.GetComponent<Rigidbody>();
            if (b1 == null && b2 == null) return;
            var (a1, e1, r1) = c1.Shape();
            var (a2, e2, r2) = c2.Shape();
            float overlap = r1 + r2 - 0.001f - SegmentDistance(a1, e1, a2, e2);
            if (overlap <= 0) return;
            Vector3 apart = c1.transform.position - c2.transform.position;
            apart.y = 0;
            apart = apart == Vector3.zero ? Vector3.right : apart.normalized;
            float w1 = b1 == null ? 0 : 1 / b1.mass, w2 = b2 == null ? 0 : 1 / b2.mass;
            if (b1 != null) b1.transform.position += apart * (overlap * w1 / (w1 + w2));
            if (b2 != null) b2.transform.position -= apart * (overlap * w2 / (w1 + w2));
        }

        static void Send(Collider to, Collider other, string message)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy) return;
            object argument = message == "OnCollisionEnter" ? new Collision { gameObject = other.gameObject } : other;
            foreach (MonoBehaviour behaviour in to.gameObject.GetComponents<MonoBehaviour>())
            {
                if (behaviour.enabled) GameLoop.Call(behaviour, message, argument);
            }
        }

        // The distance between the segments p1-q1 and p2-q2.
        static float SegmentDistance(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2)
        {
            Vector3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
            float a = Vector3.Dot(d1, d1), e = Vector3.Dot(d2, d2), f = Vector3.Dot(d2, r);
            float s = 0, t = 0;
            if (a > 1e-8f || e > 1e-8f)
            {
                if (a <= 1e-8f)
                {
                    t = Clamp01(f / e);
                }
                else
                {
                    float c = Vector3.Dot(d1, r);
                    if (e <= 1e-8f)
                    {
                        s = Clamp01(-c / a);
                    }
                    else
                    {
                        float b = Vector3.Dot(d1, d2), denom = a * e - b * b;
                        s = denom > 1e-8f ? Clamp01((b * f - c * e) / denom) : 0;
                        t = (b * s + f) / e;
                        if (t < 0) { t = 0; s = Clamp01(-c / a); }
                        else if (t > 1) { t = 1; s = Clamp01((b - c) / a); }
                    }
                }
            }
            return ((p1 + d1 * s) - (p2 + d2 * t)).magnitude;
        }

        static float Clamp01(float v) => Math.Max(0, Math.Min(1, v));

        // The enabled colliders that touch the sphere.
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Live().FindAll(l => SegmentDistance(position, position, l.Item2, l.Item3) <= radius + l.Item4)
                .ConvertAll(l => l.Item1).ToArray();

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results)
        {
            Collider[] found = OverlapSphere(position, radius);
            int count = Math.Min(found.Length, results.Length);
            Array.Copy(found, results, count);
            return count;
        }
    }
}
