// Stand-in for the Unity engine: its object model (objects, game objects, components, behaviours).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal GameObject owner;
    internal bool destroyed;

    public string name
    {
        get
        {
            return owner.objectName;
        }
        set
        {
            owner.objectName = value;
        }
    }

    public static implicit operator bool(Object target)
    {
        return !ReferenceEquals(target, null) && !target.destroyed && !target.owner.destroyed;
    }

    public static void Destroy(Object target)
    {
        Engine.destroys.Add(target);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        Engine.kept.Add(target.owner);
    }

    public static Object Instantiate(Object original)
    {
        GameObject source = (GameObject)original;
        GameObject copy = new GameObject(source.name + "(Clone)");
        foreach (Component component in source.components)
        {
            copy.Add(component.Clone());
        }
        return copy;
    }
}

public class GameObject : Object
{
    internal string objectName;
    internal List<Component> components = new List<Component>();
    public Transform transform = new Transform();
    public int layer;

    public bool activeSelf
    {
        get;
        private set;
    } = true;

    public GameObject(string name)
    {
        owner = this;
        objectName = name;
        transform.owner = this;
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        return (T)Add(new T());
    }

    internal Component Add(Component component)
    {
        component.owner = this;
        components.Add(component);
        Wake();
        return component;
    }

    void Wake()
    {
        if (activeSelf && Engine.objects.Contains(this))
        {
            foreach (Component component in components.Where(c => !c.awake).ToList())
            {
                component.awake = true;
                Engine.Send(component, "Awake");
            }
        }
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        Wake();
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public void SendMessage(string methodName)
    {
        foreach (Component component in components.ToList())
        {
            Engine.Send(component, methodName);
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }
}

public class Component : Object
{
    internal bool awake;
    internal bool started;

    public GameObject gameObject
    {
        get
        {
            return owner;
        }
    }

    public Transform transform
    {
        get
        {
            return owner.transform;
        }
    }

    public T GetComponent<T>()
    {
        return owner.GetComponent<T>();
    }

    public T GetComponentInChildren<T>() where T : Component
    {
        return GetComponent<T>() ?? transform.children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    internal Component Clone()
    {
        Component copy = (Component)MemberwiseClone();
        copy.awake = copy.started = false;
        return copy;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 forward = new Vector3(0, 0, 1);
    public Vector3 localScale = Vector3.one;
    internal List<Transform> children = new List<Transform>();

    public Transform parent
    {
        get;
        private set;
    }

    public void SetParent(Transform newParent)
    {
        if (parent != null)
        {
            parent.children.Remove(this);
        }
        parent = newParent;
        newParent.children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        Engine.Run(new Engine.Routine { owner = this, body = routine });
    }

    public void StartCoroutine(string methodName)
    {
        Engine.Run(new Engine.Routine { owner = this, body = (IEnumerator)Engine.Send(this, methodName), name = methodName });
    }

    public void StopCoroutine(string methodName)
    {
        Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
    }
}
