// Stand-in for the Unity engine: the components, input, time and log the scripts use, each as plain data
// that the engine's frame (Engine.cs) reads and moves.
using System;
using System.Collections.Generic;

namespace UnityEngine;

// A child follows its parent's position and rotation; giving it a parent keeps its local position.
public class Transform : Component
{
    Vector3 m_localPosition;
    Quaternion m_localRotation = Quaternion.identity;
    public Transform parent;

    public Vector3 position
    {
        get => parent == null ? m_localPosition : parent.position + parent.rotation * m_localPosition;
        set => m_localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? m_localRotation : parent.rotation * m_localRotation;
        set => m_localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 forward => rotation * Vector3.forward;

    public void Rotate(Vector3 axis, float angle) => m_localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis);
}

public class RectTransform : Transform
{
}

public enum ForceMode
{
    Force
}

public class Rigidbody : Component
{
    internal Vector3 m_force;

    public float drag;
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode) => m_force = m_force + force;
}

// Every collider is a sphere of its radius around its object's position.
public class Collider : Component
{
    public bool enabled = true;
    public bool isTrigger;
    public float radius = 0.5f;
}

public class SphereCollider : Collider
{
}

public class CapsuleCollider : Collider
{
}

public class MeshRenderer : Component
{
    public bool enabled = true;
}

public class Animator : Component
{
    readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

    // The state last played, for the host to read.
    public string state { get; private set; } = "";

    public void SetBool(string name, bool value) => m_bools[name] = value;
    public bool GetBool(string name) => m_bools.GetValueOrDefault(name);
    public void Play(string stateName) => state = stateName;
}

public class Camera : Component
{
}

public class Canvas : Component
{
}

public class Texture : Object
{
}

public enum KeyCode
{
    LeftArrow,
    RightArrow
}

// Reads what the host set: axes hold until released, a pressed key is down in the next frame only.
public static class Input
{
    static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
    static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();

    public static float GetAxis(string axisName) => s_axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => s_keysDown.Contains(key);

    public static void SetAxis(string axisName, float value) => s_axes[axisName] = value;
    public static void PressKey(KeyCode key) => s_keysDown.Add(key);

    public static void ReleaseAll()
    {
        s_axes.Clear();
        s_keysDown.Clear();
    }

    internal static void EndFrame() => s_keysDown.Clear();
}

public static class Time
{
    public static float deltaTime => 0.02f;
    public static int frameCount { get; internal set; }
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}
