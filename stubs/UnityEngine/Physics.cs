// Stand-in for the Unity engine (not Unity's code): 2D physics on plain boxes centred on their objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider2D : Behaviour
{
    public bool isTrigger;
    // The box's world size; the object's scale is not applied.
    public Vector2 size = new Vector2(1, 1);

    internal bool Overlaps(Collider2D other, float slack)
    {
        Vector3 a = transform.position, b = other.transform.position;
        return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
            && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2 + slack;
    }

    internal bool Contains(Vector2 point)
    {
        Vector3 a = transform.position;
        return System.Math.Abs(point.x - a.x) <= size.x / 2 && System.Math.Abs(point.y - a.y) <= size.y / 2;
    }
}

public class BoxCollider2D : Collider2D
{
}

/// <summary>
/// Here a polygon collider is the same box as BoxCollider2D, with a size on the base class; in
/// Unity it tests its polygon points and only box colliders have a size.
/// </summary>
public class PolygonCollider2D : Collider2D
{
}

public enum ForceMode2D
{
    Force
}

public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    public Vector2 velocity;
    private Vector2 force;
    private bool grounded;

    // A force acts over one physics step on a body of mass 1.
    public void AddForce(Vector2 force, ForceMode2D mode)
    {
        this.force = this.force + force;
    }

    // Falls under gravity and comes to rest on top of a solid (non-trigger) collider.
    internal void Step(List<Collider2D> colliders)
    {
        velocity = velocity + force * Time.deltaTime;
        force = Vector2.zero;
        if (velocity.y > 0)
        {
            grounded = false;
        }
        if (!grounded)
        {
            velocity.y -= 9.81f * gravityScale * Time.deltaTime;
        }
        transform.position = transform.position + (Vector3)(velocity * Time.deltaTime);
        Collider2D own = GetComponent<Collider2D>();
        Collider2D floor = own == null || own.isTrigger || velocity.y > 0 ? null
            : colliders.FirstOrDefault(c => !c.isTrigger && c.gameObject != gameObject && own.Overlaps(c, 0.01f));
        if (floor == null)
        {
            grounded = false;
            return;
        }
        Vector3 at = transform.position;
        transform.position = new Vector3(at.x, floor.transform.position.y + (floor.size.y + own.size.y) / 2, at.z);
        velocity.y = 0;
        if (!grounded)
        {
            grounded = true;
            Driver.Send(gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = floor.gameObject });
            Driver.Send(floor.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = gameObject });
        }
    }
}

public class Collision2D
{
    public GameObject gameObject { get; internal set; }
}

public struct RaycastHit2D
{
    public Collider2D collider;
}

public static class Physics2D
{
    internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

    // The ray is taken as a point: the first collider on the mask's layers that holds the origin.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        return new RaycastHit2D { collider = Colliders(Active()).FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains(origin)) };
    }

    private static List<GameObject> Active()
    {
        return Driver.Objects.Where(g => g.activeInHierarchy).ToList();
    }

    private static List<Collider2D> Colliders(List<GameObject> active)
    {
        return active.SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
    }

    // Moves the bodies, then sends enter, stay and exit to both objects of each pair touching a trigger.
    internal static void Step()
    {
        List<GameObject> active = Active();
        List<Collider2D> colliders = Colliders(active);
        foreach (Rigidbody2D body in active.SelectMany(g => g.GetComponents<Rigidbody2D>()))
        {
            body.Step(colliders);
        }
        HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b, 0))
                {
                    now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            }
        }
        foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !now.Contains(p)).ToList())
        {
            Tell(a, b, "OnTriggerExit2D");
        }
        foreach ((Collider2D a, Collider2D b) in now)
        {
            Tell(a, b, contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
        }
        contacts.Clear();
        contacts.UnionWith(now);
    }

    private static void Tell(Collider2D a, Collider2D b, string message)
    {
        if (a.gameObject.activeInHierarchy && !a.destroyed)
        {
            Driver.Send(a.gameObject, message, b);
        }
        if (b.gameObject.activeInHierarchy && !b.destroyed)
        {
            Driver.Send(b.gameObject, message, a);
        }
    }
}

public static class LayerMask
{
    private static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

    // Each new name gets the next user layer from 8.
    public static int NameToLayer(string layerName)
    {
        if (!layers.TryGetValue(layerName, out int layer))
        {
            layer = layers[layerName] = 8 + layers.Count;
        }
        return layer;
    }
}
