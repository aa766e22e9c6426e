// Stand-in for the Unity engine (not Unity's code): time, input, camera, saved values, scene loads and logs.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
    public static float timeScale = 1;
    public static float time => (float)Driver.time;
    public static float deltaTime => Driver.FrameTime * timeScale;
}

public static class Input
{
    // Set by the host, in screen units (which are world units here).
    public static Vector3 mousePosition { get; set; }
}

// The one camera maps screen and world one to one.
public class Camera
{
    public static Camera main { get; } = new Camera();

    public Vector3 WorldToScreenPoint(Vector3 position) => position;
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    public static void SetInt(string key, int value)
    {
        Driver.prefs[key] = value;
    }

    public static int GetInt(string key)
    {
        return GetInt(key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return Driver.prefs.TryGetValue(key, out int value) ? value : defaultValue;
    }
}

// A load is activated at the end of the first frame in which allowSceneActivation is true.
public class AsyncOperation
{
    internal string scene;
    public bool allowSceneActivation { get; set; } = true;
}

public static class Application
{
    public static AsyncOperation LoadLevelAsync(string name)
    {
        AsyncOperation load = new AsyncOperation { scene = name };
        Driver.loads.Add(load);
        return load;
    }

    public static void Quit()
    {
        Driver.Output("quit");
        Driver.Quit = true;
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Driver.Output(message.ToString());
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
    public RequireComponent(Type type)
    {
    }
}

[AttributeUsage(AttributeTargets.Method)]
public class ContextMenu : Attribute
{
    public ContextMenu(string itemName)
    {
    }
}

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}
