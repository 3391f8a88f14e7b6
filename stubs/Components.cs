// A plain stand-in for the Unity engine, not the engine: colliders, physics, camera, effects and UI
namespace UnityEngine
{
    // An axis-aligned box of the given size, centred on its object's position
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size;

        /// <summary>
        /// Axis-aligned, ignoring rotation and centre offset, unlike Unity's BoxCollider.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 gap = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
            return System.Math.Abs(gap.x) < reach.x && System.Math.Abs(gap.y) < reach.y && System.Math.Abs(gap.z) < reach.z;
        }
    }

    public class BoxCollider : Collider { }

    // The floor is the plane y = 0
    public class CharacterController : Collider
    {
        public bool isGrounded;

        /// <summary>
        /// Stops only at the floor y = 0 and passes through all other colliders, unlike Unity's,
        /// which slides against them.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 end = transform.position + motion;
            isGrounded = end.y <= 0;
            if (isGrounded)
            {
                end.y = 0;
            }
            transform.position = end;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Camera : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        /// <summary>
        /// Stays true once played, unlike Unity's, which turns false when a non-looping system
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // The nearest enabled collider of an active object, on a layer of the mask, that the ray enters within maxDistance
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = ~0)
        {
            // The default mask takes in every layer, unlike Unity's, which leaves out Ignore
            // Raycast.
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (Collider c in GameObject.Active<Collider>())
            {
                if (!c.enabled || (layerMask & 1 << c.gameObject.layer) == 0) continue;
                Vector3 min = c.transform.position - c.size * 0.5f, max = c.transform.position + c.size * 0.5f;
                float enter = float.NegativeInfinity, exit = maxDistance;
                Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit);
                Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit);
                Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit);
                if (enter >= 0 && enter <= exit)
                {
                    hitInfo.collider = c;
                    maxDistance = enter;
                }
            }
            return hitInfo.collider != null;
        }

        static void Slab(float origin, float d, float min, float max, ref float enter, ref float exit)
        {
            if (d == 0)
            {
                if (origin < min || origin > max) exit = float.NegativeInfinity;
                return;
            }
            float t1 = (min - origin) / d, t2 = (max - origin) / d;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}
