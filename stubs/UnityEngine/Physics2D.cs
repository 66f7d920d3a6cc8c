// Stand-in for Unity's 2D physics types. Nothing is simulated: bodies and colliders hold their data, forces add to
// the velocity, and collisions and triggers are delivered by the host (commands `collide` and `trigger`).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public bool isKinematic;

        // A force acts for one physics step on a body of mass 1.
        public void AddForce(Vector2 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }

        public void Sleep()
        {
            velocity = Vector2.zero;
            angularVelocity = 0f;
        }
    }

    public class Collider2D : Behaviour
    {
        internal readonly HashSet<Collider2D> ignored = new HashSet<Collider2D>();
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
    }

    public sealed class PolygonCollider2D : Collider2D
    {
    }

    public sealed class DistanceJoint2D : Behaviour
    {
    }

    public class Collision2D
    {
        internal Collider2D otherCollider;

        public Collider2D collider
        {
            get { return otherCollider; }
        }

        public GameObject gameObject
        {
            get { return otherCollider.gameObject; }
        }
    }

    public static class Physics2D
    {
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            collider1.ignored.Add(collider2);
            collider2.ignored.Add(collider1);
        }
    }
}
