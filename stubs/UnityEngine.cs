// Stand-in for the Unity engine: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    bool destroyed;

    public static implicit operator bool(Object o) => o is not null && !o.destroyed && (o is not Component c || c.gameObject);

    public static void Destroy(Object o) {
        // Takes effect at once and marks only this object. Unity defers destruction to the end of
        // the frame and also destroys a GameObject's children, which stay true here.
        o.destroyed = true;
    }

    public static GameObject Instantiate(GameObject original) {
        Dictionary<Object, Object> copies = new();
        GameObject copy = Copy(original, copies);
        foreach (var component in copies.Values.OfType<Component>())
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.GetValue(component) is Object o && copies.TryGetValue(o, out var c)) field.SetValue(component, c);
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
        GameObject copy = new();
        copies[original] = copy;
        copy.components = original.components.Select(c => {
            var component = (Component)c.MemberwiseClone();
            component.gameObject = copy;
            if (component is Transform t) (t.parent, t.children) = (null, new());
            copies[c] = component;
            return component;
        }).ToList();
        foreach (var child in original.transform.children) Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
        return copy;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();

    public GameObject() {
        AddComponent<Transform>();
    }

    public Transform transform => GetComponent<Transform>();

    public T AddComponent<T>() where T : Component, new() {
        T component = new() { gameObject = this };
        if (component is Transform) components.RemoveAll(c => c is Transform);
        components.Add(component);
        // Only a public Awake is found here, whereas Unity calls Awake whatever its access.
        typeof(T).GetMethod("Awake")?.Invoke(component, null);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class ScriptableObject : Object { }

public class Transform : Component
{
    internal Transform parent;
    internal List<Transform> children = new();
    public Vector3 localPosition;

    public Vector3 position {
        // Adds offsets only; Unity also applies parent rotation and scale.
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent, bool worldPositionStays = true) {
        Vector3 world = position;
        parent?.children.Remove(this);
        parent = newParent;
        newParent.children.Add(this);
        if (worldPositionStays) position = world;
    }

    public bool IsChildOf(Transform other) => this == other || parent && parent.IsChildOf(other);
}

public class RectTransform : Transform
{
    public Rect rect;
}

public record struct Rect(float x, float y, float width, float height)
{
    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color green => new(0, 1, 0, 1);
}

public record struct Color32(byte r, byte g, byte b, byte a);

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Pow(float f, float p) => MathF.Pow(f, p);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    public static float Round(float f) => MathF.Round(f);
}

public static class Debug
{
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
}

public class Camera : Component
{
    public static Camera main;
    public float orthographicSize = 5f;

    public Camera() {
        main = this;
    }

    public Vector3 ScreenToWorldPoint(Vector3 position) {
        float unitsPerPixel = orthographicSize * 2f / Screen.height;
        return transform.position + new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
    }
}

public static class Screen
{
    /// <summary>
    /// Fixed values here, whereas Unity reports the real screen size and frame time.
    /// </summary>
    public static int width = 1920;
    public static int height = 1080;
}

public static class Time
{
    public static float deltaTime = 0.02f;
}

public static class Application
{
    public static event Action quitting;

    public static void Quit() {
        // Only raises quitting here. The process keeps running unless a handler ends it, unlike
        // Unity, which shuts the player down.
        quitting?.Invoke();
    }
}

public static class Random { }

public class CreateAssetMenuAttribute : Attribute
{
    public string fileName;
    public string menuName;
}

public class HeaderAttribute(string header) : Attribute { }

public class TextAreaAttribute : Attribute { }
