// Stand-in for the Unity engine (not Unity's code): objects, components and transforms on plain state.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    private static int made;
    internal readonly int id = ++made;
    internal bool destroyed;

    public virtual string name { get; set; }

    /// <summary>
    /// Only a GameObject is copied here: a component argument reaches Driver.Copy as null, whereas
    /// Unity clones the component's object and returns the copied component.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        return Driver.Copy(original as GameObject, null) as T;
    }

    /// <summary>
    /// The rotation argument is ignored in this stub; Unity applies it to the copy.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        return Driver.Copy(original as GameObject, position) as T;
    }

    public static void Destroy(Object obj)
    {
        Driver.Destroy(obj);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? ((Component)target).gameObject;
        go.kept = true;
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;
    private bool active = true;

    public string tag = "Untagged";
    public int layer;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = new Transform();
        transform.gameObject = this;
        components.Add(transform);
        Driver.roots.Add(transform);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (active == value)
        {
            return;
        }
        active = value;
        Driver.Refresh(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>()
    {
        return components.OfType<T>().ToArray();
    }

    public T GetComponentInChildren<T>()
    {
        return GetComponentsInChildren<T>().FirstOrDefault();
    }

    // Like Unity's default, inactive objects and their children are left out.
    public T[] GetComponentsInChildren<T>()
    {
        return Driver.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag)
    {
        return Driver.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started, live;
    internal readonly List<Routine> routines = new List<Routine>();

    // Runs the routine to its first yield at once; a routine on an inactive object does not start.
    public void StartCoroutine(IEnumerator routine)
    {
        if (!gameObject.activeInHierarchy || destroyed)
        {
            return;
        }
        Routine started = new Routine { body = routine };
        routines.Add(started);
        started.Step(this);
    }

    public void StartCoroutine(string methodName)
    {
        StartCoroutine((IEnumerator)Driver.Method(GetType(), methodName, 0).Invoke(this, null));
    }

    public void StopCoroutine(IEnumerator routine)
    {
        routines.RemoveAll(r => r.body == routine);
    }
}

internal class Routine
{
    public IEnumerator body;
    public double wakeAt;
    public long frame;

    public void Step(MonoBehaviour owner)
    {
        if (!body.MoveNext())
        {
            owner.routines.Remove(this);
            return;
        }
        frame = Driver.frame;
        wakeAt = Driver.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
    }

    public bool Due => Driver.frame > frame && Driver.time + 1e-6 >= wakeAt;
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

// Position is kept relative to the parent, so children follow it; rotation and scale are only stored.
public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    private Transform parentTransform;

    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Vector3 eulerAngles;

    public Vector3 position
    {
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform == null ? value : value - parentTransform.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 world = position;
            Siblings.Remove(this);
            parentTransform = value;
            Siblings.Add(this);
            position = world;
            Driver.Refresh(gameObject);
        }
    }

    private List<Transform> Siblings => parentTransform == null ? Driver.roots : parentTransform.children;

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetAsLastSibling()
    {
        Siblings.Remove(this);
        Siblings.Add(this);
    }

    /// <summary>
    /// The angles are added to eulerAngles as they are, with no wrapping, unlike Unity, which
    /// composes rotations and reports eulerAngles within 0 to 360.
    /// </summary>
    public void Rotate(Vector3 eulers)
    {
        eulerAngles = eulerAngles + eulers;
    }
}
