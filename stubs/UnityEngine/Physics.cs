// Stand-in for the Unity engine (UnityEngine), which cannot be had here: plain physics. Colliders
// are spheres; a rigidbody moves by its velocity each step (no gravity), and a moving body that
// meets a collider during the step stops there and gets OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal virtual float size { get { return 0; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float size { get { return radius; } }
    }

    public class Rigidbody : Component
    {
        /// <summary>The length of Unity's fixed physics step, over which a force acts on a body of mass 1.</summary>
        const float step = 0.02f;
        public Vector3 velocity;
        public bool freezeRotation;

        /// <summary>
        /// The position is ignored here, so no spin results. In Unity, a force applied off the
        /// centre of mass also adds torque.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity = velocity + force * step; }

        /// <summary>The push falls off from full at the centre to none at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            // upwardsModifier is ignored here. In Unity it lowers the apparent explosion centre,
            // so the push tilts upward.
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > explosionRadius) return;
            Vector3 direction = distance > 0 ? away / distance : Vector3.up;
            velocity = velocity + direction * (explosionForce * (1 - distance / explosionRadius) * step);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Rigidbody rigidbody;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public static class Physics
    {
        static List<Collider> Colliders()
        {
            return GameObject.Active().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.alive).ToList();
        }

        /// <summary>Where along origin + t * direction (t from 0 to 1 for a whole segment) the ray enters the sphere, or NaN.</summary>
        static float Enter(Vector3 origin, Vector3 direction, Vector3 centre, float radius)
        {
            Vector3 m = origin - centre;
            float a = Vector3.Dot(direction, direction), b = Vector3.Dot(m, direction), c = m.sqrMagnitude - radius * radius;
            if (c <= 0 || a == 0) return float.NaN;
            float disc = b * b - a * c;
            if (disc < 0) return float.NaN;
            float t = (-b - (float)Math.Sqrt(disc)) / a;
            return t >= 0 ? t : float.NaN;
        }

        static Rigidbody Attached(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody body = t.GetComponent<Rigidbody>();
                if ((bool)body) return body;
            }
            return null;
        }

        /// <summary>The nearest collider the ray enters within distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = distance;
            foreach (Collider c in Colliders())
            {
                float t = Enter(origin, d, c.transform.position, c.size);
                if (float.IsNaN(t) || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { point = origin + d * t, collider = c, rigidbody = Attached(c) };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => (c.transform.position - position).magnitude <= radius + c.size).ToArray();
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            if (dt <= 0) return;
            List<Collider> colliders = Colliders();
            foreach (Rigidbody body in GameObject.Active().SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (!body.alive || body.velocity.sqrMagnitude == 0) continue;
                Vector3 from = body.transform.position, move = body.velocity * dt;
                Collider own = body.GetComponent<Collider>();
                float size = own == null ? 0 : own.size, first = float.NaN;
                Collider hit = null;
                foreach (Collider c in colliders)
                {
                    if (c.gameObject == body.gameObject || !c.alive) continue;
                    float t = Enter(from, move, c.transform.position, c.size + size);
                    if (t <= 1 && (hit == null || t < first)) { first = t; hit = c; }
                }
                if (hit == null) { body.transform.position = from + move; continue; }
                Vector3 at = from + move * first, normal = (at - hit.transform.position).normalized;
                body.transform.position = at;
                body.velocity = Vector3.zero;
                ContactPoint contact = new ContactPoint { point = hit.transform.position + normal * hit.size, normal = normal };
                Engine.SendMessage(body.gameObject, "OnCollisionEnter", new Collision { contacts = new[] { contact } }, SendMessageOptions.DontRequireReceiver, false);
                contact.normal = -normal;
                Engine.SendMessage(hit.gameObject, "OnCollisionEnter", new Collision { contacts = new[] { contact } }, SendMessageOptions.DontRequireReceiver, false);
            }
        }
    }
}
