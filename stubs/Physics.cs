// A plain stand-in for the Unity engine's 2D physics (bodies, circle colliders, triggers), not the engine.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        // The stand-in defines no layers.
        public static int NameToLayer(string layerName) => -1;
    }

    public static class Physics2D
    {
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        static CircleCollider2D[] Active() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<CircleCollider2D>()).ToArray();

        static bool Overlaps(CircleCollider2D c, Vector2 point, float radius) => Vector2.Distance(c.transform.position, point) < c.radius + radius;

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Active().Where(c => Overlaps(c, point, radius)).ToArray();

        // Moves the bodies, then sends trigger enter and exit for pairs with a body and a trigger.
        internal static void Step()
        {
            foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
                if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                    o.transform.position = o.transform.position + (Vector3)(body.velocity * Time.deltaTime);
            var colliders = Active();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && a.gameObject != b.gameObject && Overlaps(a, b.transform.position, b.radius))
                        now.Add((a, b));
                }
            foreach (var pair in now.Except(touching)) Tell(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Except(now)) Tell(pair, "OnTriggerExit2D");
            touching = now;
        }

        static void Tell((CircleCollider2D a, CircleCollider2D b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (self.gameObject.activeInHierarchy)
                    foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        behaviour.Send(message, other);
        }
    }
}
