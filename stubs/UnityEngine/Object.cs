// Stand-in for the Unity engine: a plain replacement that holds only what the game's scripts and the
// example use, so that they build and run without Unity. It holds no game rule.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool m_destroyed;

    // False for null and for a destroyed object, as in Unity.
    public static implicit operator bool(Object obj) => obj != null && !obj.m_destroyed;

    internal Object Clone() => (Object)MemberwiseClone();

    // The object leaves the scene at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.s_destroyed.Add(obj);

    public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() where T : Component =>
        GameObject.s_scene.Where(g => g.activeInHierarchy).SelectMany(g => g.m_components).OfType<T>().ToArray();

    // Copies the object (or the object of a component) with its components and children, places the copy
    // and returns the copy's counterpart of the original. The copy is active.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
    {
        GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
        GameObject copy = source.Copy(parent);
        copy.SetActive(true);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        if (original is GameObject)
        {
            return (T)(Object)copy;
        }
        return (T)(Object)copy.m_components[source.m_components.IndexOf((Component)(Object)original)];
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> s_scene = new List<GameObject>();
    internal readonly List<Component> m_components = new List<Component>();
    bool m_active = true;

    public string tag = "Untagged";

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        s_scene.Add(this);
    }

    public Transform transform { get; private set; }
    public bool activeInHierarchy => m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => m_active = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    // The [RequireComponent] types are added first; a Transform subclass replaces the Transform.
    public Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            if (!m_components.Any(required.m_type.IsInstanceOfType))
            {
                AddComponent(required.m_type);
            }
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        if (component is Transform)
        {
            m_components.Remove(transform);
            transform = (Transform)component;
        }
        m_components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => m_components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? Children().Where(g => g.activeInHierarchy).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    List<GameObject> Children() => s_scene.Where(g => g.transform.parent == transform).ToList();

    internal GameObject Copy(Transform parent)
    {
        GameObject copy = new GameObject(name) { tag = tag, m_active = m_active };
        copy.m_components.Clear();
        foreach (Component component in m_components)
        {
            Component clone = (Component)component.Clone();
            clone.gameObject = copy;
            copy.m_components.Add(clone);
        }
        copy.transform = copy.GetComponent<Transform>();
        copy.transform.parent = parent;
        Children().ForEach(child => child.Copy(copy.transform));
        return copy;
    }

    internal void Remove()
    {
        Children().ForEach(child => child.Remove());
        s_scene.Remove(this);
        m_destroyed = true;
        m_components.ForEach(c => c.m_destroyed = true);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
}

public class MonoBehaviour : Component
{
}

public class SerializeField : Attribute
{
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
    internal readonly Type m_type;

    public RequireComponent(Type type) => m_type = type;
}
