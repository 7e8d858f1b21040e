// A stand-in for the Unity engine: 2D bodies, colliders and contacts; no gravity and no collision detection.
namespace UnityEngine {

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>
    /// Each frame a Dynamic body moves by its velocity.
    /// </summary>
    public class Rigidbody2D : Component {

        public Vector2 velocity { get; set; }

        public RigidbodyType2D bodyType { get; set; }

        public float mass { get; set; } = 1;

        public void AddForce(Vector2 force, ForceMode2D mode) {
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime) / mass);
        }
    }

    public class Collider2D : Behaviour {
    }

    public class Collision2D {

        public GameObject gameObject { get; set; }

        public Vector2 relativeVelocity { get; set; }
    }
}
