// Stand-in for the Unity engine (not Unity's code): the vector, colour and random arithmetic the scripts use.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero => new Vector2(0, 0);

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public Vector3(float x, float y) : this(x, y, 0)
    {
    }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 back => new Vector3(0, 0, -1);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 to = target - current;
        float distance = to.magnitude;
        return distance <= maxDistanceDelta || distance == 0 ? target : current + to * (maxDistanceDelta / distance);
    }

    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

/// <summary>
/// Quaternion carries no values in this stub, so identity is only a default value; Unity's identity
/// is the unit rotation (0, 0, 0, 1).
/// </summary>
public struct Quaternion
{
    public static Quaternion identity => new Quaternion();
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color white => new Color(1, 1, 1, 1);

    public override string ToString() => $"rgba({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
}

public static class Random
{
    /// <summary>
    /// NextDouble never returns 1, so this stub never returns max, whereas Unity's float Range can
    /// return max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)Driver.random.NextDouble() * (max - min);
}
