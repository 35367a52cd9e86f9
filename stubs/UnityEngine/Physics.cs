// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run here, since
// Unity itself cannot. Bodies and colliders: no gravity and no collision solving; the host
// delivers contacts with SendMessage.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2 force;

        /// <summary>Mass 1: the force changes velocity on the next physics step.</summary>
        public void AddForce(Vector2 f) => force = force + f;

        internal void Step(float dt)
        {
            velocity = velocity + force * dt;
            force = Vector2.zero;
            transform.position = new Vector3(transform.position.x + velocity.x * dt, transform.position.y + velocity.y * dt, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    /// <summary>A contact with another object's body.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }
}
