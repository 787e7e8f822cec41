// Stand-in for Unity's colliders, Rigidbody and Physics.Raycast. There is no simulation: a raycast
// tests the bounds of enabled colliders on active objects; triggers and collisions are sent by the host.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        protected virtual Vector3 size { get { return Vector3.one; } }

        /// <summary>
        /// Bounds here ignore the object's scale and rotation, whereas Unity's world-space collider
        /// bounds include both.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        protected override Vector3 size { get { return Vector3.one * radius * 2; } }
    }

    public class CapsuleCollider : Collider
    {
        protected override Vector3 size { get { return new Vector3(1, 2, 1); } }
    }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>An impulse changes the velocity by force / mass (mass 1).</summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }

        /// <summary>
        /// The position is ignored here, so no spin results, whereas Unity also adds torque for a
        /// point off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { velocity += force; }
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 dir = direction.normalized;
            foreach (GameObject go in GameObject.live.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
                foreach (Collider c in go.components.OfType<Collider>())
                    if (c.enabled && c.bounds.IntersectRay(origin, dir, out float d) && d <= maxDistance && d < hitInfo.distance)
                        hitInfo = new RaycastHit { point = origin + dir * d, collider = c, distance = d };
            return hitInfo.collider != null;
        }
    }
}
