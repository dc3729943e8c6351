// Stand-in for UnityEngine.Rigidbody (engine not available outside Unity): a plain body. AddForce (Force, Acceleration, Impulse,
// VelocityChange) takes effect at the next fixed step, which moves a non-kinematic body by its velocity (frozen axes held) and
// damps it by its drag. Contacts: overlapping SphereColliders with bodies get OnCollisionEnter/Stay/Exit. No gravity, collision
// response, friction or other shapes: the game's own code does the rest.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    /// <summary>
    /// Unity also defines the FreezeRotation flags and the combined FreezePosition, FreezeRotation
    /// and FreezeAll values, which are absent here.
    /// </summary>
    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8
    }

    public class Rigidbody : Component
    {
        private static readonly HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();

        [SerializeField]
        private float m_Mass = 1f;

        [SerializeField]
        private float m_Drag;

        [SerializeField]
        private bool m_IsKinematic;

        [SerializeField]
        private RigidbodyConstraints m_Constraints;

        private Vector3 pendingVelocity;

        public Vector3 velocity { get; set; }

        /// <summary>
        /// Stored only: no step here rotates the body, whereas Unity turns it by this each physics
        /// step.
        /// </summary>
        public Vector3 angularVelocity { get; set; }

        public float mass
        {
            get => m_Mass;
            set => m_Mass = value;
        }

        public float drag
        {
            get => m_Drag;
            set => m_Drag = value;
        }

        public bool isKinematic
        {
            get => m_IsKinematic;
            set => m_IsKinematic = value;
        }

        public RigidbodyConstraints constraints
        {
            get => m_Constraints;
            set => m_Constraints = value;
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    pendingVelocity += force * (Time.fixedDeltaTime / m_Mass);
                    break;
                case ForceMode.Acceleration:
                    pendingVelocity += force * Time.fixedDeltaTime;
                    break;
                case ForceMode.Impulse:
                    pendingVelocity += force / m_Mass;
                    break;
                default:
                    pendingVelocity += force;
                    break;
            }
        }

        private void Step(float dt)
        {
            if (m_IsKinematic)
            {
                pendingVelocity = Vector3.zero;
                return;
            }
            Vector3 v = (velocity + pendingVelocity) * Mathf.Clamp01(1f - m_Drag * dt);
            pendingVelocity = Vector3.zero;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            velocity = v;
            transform.position += v * dt;
        }

        /// One physics step, after FixedUpdate: integrate every body, then report the sphere contacts.
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.FindObjects(typeof(Rigidbody)).Cast<Rigidbody>().ToList())
            {
                body.Step(dt);
            }
            List<(SphereCollider collider, Rigidbody body, Vector3 center, float radius)> spheres = new List<(SphereCollider, Rigidbody, Vector3, float)>();
            foreach (SphereCollider sphere in Engine.FindObjects(typeof(SphereCollider)).Cast<SphereCollider>().Where(s => s.enabled))
            {
                Rigidbody body = sphere.attachedRigidbody;
                if (body != null)
                {
                    spheres.Add((sphere, body, sphere.worldCenter, sphere.worldRadius));
                }
            }
            HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < spheres.Count; i++)
            {
                (SphereCollider a, Rigidbody ra, Vector3 ca, float radiusA) = spheres[i];
                for (int j = i + 1; j < spheres.Count; j++)
                {
                    (SphereCollider b, Rigidbody rb, Vector3 cb, float radiusB) = spheres[j];
                    if (ra != rb && !(ra.isKinematic && rb.isKinematic) && (ca - cb).sqrMagnitude < (radiusA + radiusB) * (radiusA + radiusB))
                    {
                        touching.Add(contacts.Contains((b, a)) ? (b, a) : (a, b));
                    }
                }
            }
            foreach ((SphereCollider a, SphereCollider b) pair in touching)
            {
                Notify(pair, contacts.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter");
            }
            foreach ((SphereCollider a, SphereCollider b) pair in contacts.Where(p => !touching.Contains(p)).ToList())
            {
                Notify(pair, "OnCollisionExit");
            }
            contacts.Clear();
            contacts.UnionWith(touching);
        }

        private static void Notify((SphereCollider a, SphereCollider b) pair, string message)
        {
            if (pair.a == null || pair.b == null)
            {
                return;
            }
            Engine.SendMessageTo(pair.a.attachedRigidbody.gameObject, message, new Collision(pair.b));
            if (pair.b != null && pair.a != null)
            {
                Engine.SendMessageTo(pair.b.attachedRigidbody.gameObject, message, new Collision(pair.a));
            }
        }
    }
}
