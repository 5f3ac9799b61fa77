// Stand-in for the Unity engine: only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero, one = new Vector3(1, 1, 1);

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public void Normalize()
    {
        float magnitude = MathF.Sqrt(x * x + y * y + z * z);
        this = magnitude > 1e-5f ? this * (1 / magnitude) : zero;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, g, b, a;

    public static Color HSVToRGB(float H, float S, float V)
    {
        float Channel(float n) => V - V * S * Math.Clamp(2 - Math.Abs((n + H * 6) % 6 - 2), 0, 1);
        return new Color { r = Channel(5), g = Channel(3), b = Channel(1), a = 1 };
    }

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Random
{
    /// <summary>
    /// Never returns max here, unlike Unity's float Range, which includes it.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();

    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}

/// <summary>
/// Fixed at one, so each frame counts as a second; Unity measures it per frame.
/// </summary>
public static class Time { public static float deltaTime = 1; }

public static class Gizmos
{
    public static void DrawWireCube(Vector3 center, Vector3 size) { }
}

public class Object
{
    internal bool destroyed;

    public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;

    public static GameObject Instantiate(GameObject original)
    {
        GameObject copy = new GameObject();
        copy.components.AddRange(original.components.ConvertAll(component => (Component)component.MemberwiseClone()));
        foreach (Component clone in copy.components)
        {
            clone.gameObject = copy;
            foreach (FieldInfo field in clone.GetType().GetFields())
            {
                int index = original.components.IndexOf(field.GetValue(clone) as Component);
                if (index >= 0) field.SetValue(clone, copy.components[index]);
            }
        }
        copy.components.ForEach(clone => clone.Call("Awake"));
        return copy;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();

    public GameObject() => SceneManagement.SceneManager.objects.Add(this);

    public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        component.Call("Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    internal void Call(string message) => GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, null);
}

public class Transform : Component { public Vector3 position; }

public class MonoBehaviour : Component { public bool enabled = true; }

public class SpriteRenderer : Component { public Color color; }
