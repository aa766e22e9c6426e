// Stand-in for the Unity engine (not Unity's code): the player loop, scene loading and a driver for the host and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Driver
{
    public const float FrameTime = 0.02f;

    // Where the engine's lines go: scene loads, quit, Debug.Log and script exceptions.
    public static Action<string> Output = Console.WriteLine;
    public static bool Quit { get; internal set; }

    internal static readonly List<Transform> roots = new List<Transform>();
    internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
    internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
    internal static double time;
    internal static long frame;
    internal static System.Random random = new System.Random(0);

    private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    private static readonly List<Object> doomed = new List<Object>();
    private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
    private static bool building;

    public static IReadOnlyDictionary<string, int> Prefs => prefs;

    // Every object of the scene, inactive ones too, parents before children.
    public static IEnumerable<GameObject> Objects => roots.ToList().SelectMany(r => Tree(r.gameObject));

    public static void Reset()
    {
        roots.Clear();
        prefs.Clear();
        loads.Clear();
        doomed.Clear();
        scenes.Clear();
        Physics2D.contacts.Clear();
        time = 0;
        frame = 0;
        Time.timeScale = 1;
        Input.mousePosition = Vector3.zero;
        random = new System.Random(0);
        Quit = false;
    }

    public static void Register(string scene, Action build)
    {
        scenes[scene] = build;
    }

    // Unloads every object not kept by DontDestroyOnLoad, then builds the scene; its scripts start next frame.
    public static void Load(string scene)
    {
        if (!scenes.ContainsKey(scene))
        {
            Output("no scene " + scene);
            return;
        }
        Output("scene " + scene);
        foreach (Transform root in roots.ToList())
        {
            if (!root.gameObject.kept)
            {
                Kill(root.gameObject);
            }
        }
        building = true;
        try
        {
            scenes[scene]();
        }
        finally
        {
            building = false;
        }
        foreach (Transform root in roots.ToList())
        {
            Refresh(root.gameObject);
        }
    }

    // The scene's objects are looked up by name; a prefab is kept out of the scene.
    public static GameObject Find(string name)
    {
        return Objects.FirstOrDefault(g => g.name == name);
    }

    public static void Prefab(GameObject go)
    {
        roots.Remove(go.transform);
    }

    public static void Run(float seconds, Action input = null)
    {
        int frames = (int)Math.Round(seconds / FrameTime);
        for (int i = 0; i < frames && !Quit; i++)
        {
            Frame(input);
        }
    }

    // One frame: Start, physics, the host's input, Update, coroutines, then destroys and a scene load.
    public static void Frame(Action input = null)
    {
        frame++;
        time += Time.deltaTime;
        // A script that a Start shows starts in the same frame.
        Func<MonoBehaviour, bool> unstarted = s => !s.started && Live(s);
        List<MonoBehaviour> scripts;
        while ((scripts = Scripts()).Any(unstarted))
        {
            foreach (MonoBehaviour script in scripts.Where(unstarted))
            {
                script.started = true;
                // Only Start is sent here, and no Awake is sent anywhere in this driver, unlike
                // Unity, which calls Awake on each script before its OnEnable and Start.
                Call(script, "Start");
            }
        }
        Physics2D.Step();
        input?.Invoke();
        foreach (MonoBehaviour script in scripts)
        {
            if (script.started && Live(script))
            {
                Call(script, "Update");
            }
        }
        // A routine started in this frame is not due yet, so the scripts already listed are all to resume.
        foreach (MonoBehaviour script in scripts)
        {
            foreach (Routine routine in script.routines.ToList())
            {
                if (routine.Due && script.routines.Contains(routine) && script.gameObject.activeInHierarchy)
                {
                    Guard(() => routine.Step(script));
                }
            }
        }
        foreach (Object obj in doomed.ToList())
        {
            Kill(obj);
        }
        doomed.Clear();
        AsyncOperation load = loads.FirstOrDefault(l => l.allowSceneActivation);
        if (load != null)
        {
            loads.Clear();
            Load(load.scene);
        }
    }

    // Sends a message to every script on the object, as SendMessage, a button or an animation event does.
    public static int Send(GameObject go, string method, params object[] args)
    {
        int receivers = 0;
        foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
        {
            // A message with no receiver just gives 0 here, unlike Unity's SendMessage, which by
            // default logs an error when no script takes it.
            if (Method(script.GetType(), method, args.Length) != null)
            {
                receivers++;
                Call(script, method, args);
            }
        }
        return receivers;
    }

    internal static IEnumerable<GameObject> Tree(GameObject go)
    {
        return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
    }

    internal static MethodInfo Method(Type type, string name, int args)
    {
        if (!methods.TryGetValue((type, name, args), out MethodInfo found))
        {
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            }
            methods[(type, name, args)] = found;
        }
        return found;
    }

    internal static void Call(MonoBehaviour script, string method, params object[] args)
    {
        MethodInfo found = Method(script.GetType(), method, args.Length);
        if (found != null)
        {
            Guard(() => found.Invoke(script, args));
        }
    }

    // As in Unity, a script's exception is printed and the frame goes on.
    private static void Guard(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Exception inner = e is TargetInvocationException ? e.InnerException : e;
            // Only the first line of the stack trace is printed, unlike Unity, which logs the
            // whole trace.
            Output("exception: " + inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }
    }

    private static List<MonoBehaviour> Scripts()
    {
        return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
    }

    private static bool Live(MonoBehaviour script)
    {
        return script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;
    }

    // Sends OnEnable or OnDisable where an object's activity changed; deactivation stops its coroutines.
    internal static void Refresh(GameObject go)
    {
        if (building || !roots.Contains(Root(go.transform)))
        {
            return;
        }
        foreach (MonoBehaviour script in Tree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
        {
            bool live = Live(script);
            if (live != script.live)
            {
                script.live = live;
                if (!script.gameObject.activeInHierarchy)
                {
                    script.routines.Clear();
                }
                Call(script, live ? "OnEnable" : "OnDisable");
            }
        }
    }

    private static Transform Root(Transform t)
    {
        return t.parent == null ? t : Root(t.parent);
    }

    internal static void Destroy(Object obj)
    {
        doomed.Add(obj);
    }

    private static void Kill(Object obj)
    {
        if (obj is GameObject go)
        {
            foreach (GameObject g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    Doom(c);
                }
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            roots.Remove(go.transform);
        }
        else if (obj is Component c)
        {
            Doom(c);
            c.gameObject.components.Remove(c);
        }
    }

    // A script that has started is sent OnDestroy.
    private static void Doom(Component c)
    {
        c.destroyed = true;
        if (c is MonoBehaviour script)
        {
            script.routines.Clear();
            if (script.started)
            {
                Call(script, "OnDestroy");
            }
        }
    }

    // Instantiate: copies the object with its children and its components' fields.
    internal static GameObject Copy(GameObject original, Vector3? position)
    {
        bool wasBuilding = building;
        building = true;
        GameObject copy = Clone(original, null);
        copy.name += "(Clone)";
        copy.transform.position = position ?? original.transform.position;
        building = wasBuilding;
        Refresh(copy);
        return copy;
    }

    private static GameObject Clone(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        copy.SetActive(original.activeSelf);
        copy.transform.parent = parent;
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localScale = original.transform.localScale;
        copy.transform.eulerAngles = original.transform.eulerAngles;
        foreach (Component c in original.components.Where(c => !(c is Transform)))
        {
            Component made = (Component)Activator.CreateInstance(c.GetType());
            // Every instance field is copied, private unserialized ones too, unlike Unity's
            // Instantiate, which copies only serialized fields.
            foreach (FieldInfo field in Fields(c.GetType()))
            {
                // Values are copied as they stand, so a reference into the original's hierarchy
                // still points at the original, unlike Unity, which redirects such references to
                // the copy's matching objects.
                field.SetValue(made, field.GetValue(c));
            }
            made.gameObject = copy;
            copy.components.Add(made);
        }
        foreach (Transform child in original.transform.children)
        {
            Clone(child.gameObject, copy.transform);
        }
        return copy;
    }

    // The fields a script or engine component holds, less the engine's own bookkeeping.
    private static IEnumerable<FieldInfo> Fields(Type type)
    {
        for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                yield return field;
            }
        }
    }
}
