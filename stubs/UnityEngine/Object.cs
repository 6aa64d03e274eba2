// Stand-in for the Unity engine: objects, components, coroutines, vectors and box colliders.
using System;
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
        target.owner.kept = true;
    }

    public static Object Instantiate(Object original)
    {
        GameObject copy = new GameObject(original.name + "(Clone)");
        foreach (Component component in ((GameObject)original).components)
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.awake = clone.started = false;
            copy.Add(clone);
        }
        return copy;
    }
}

public class GameObject : Object
{
    internal string objectName;
    internal bool kept;
    internal List<Component> components = new();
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
        if (activeSelf)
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
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 forward;
    public Vector3 localScale = Vector3.one;
    internal List<Transform> children = new();

    public Transform parent;

    public void SetParent(Transform newParent)
    {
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

public struct Vector3
{
    public static readonly Vector3 zero = new Vector3();
    public static readonly Vector3 one = new Vector3(1, 1, 1);

    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public Vector3 normalized
    {
        get
        {
            return this * (1 / Distance(this, zero));
        }
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b - a) * Mathf.Clamp(t, 0, 1);
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator -(Vector3 a)
    {
        return new Vector3(-a.x, -a.y, -a.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ", " + z + ")";
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max)
    {
        return Math.Max(min, Math.Min(max, value));
    }
}

public struct LayerMask
{
    public int value;

    public static implicit operator int(LayerMask mask)
    {
        return mask.value;
    }

    public static implicit operator LayerMask(int value)
    {
        return new LayerMask { value = value };
    }
}

public class Collider : Component
{
    public Vector3 size = Vector3.one;

    public Vector3 ClosestPointOnBounds(Vector3 position)
    {
        Vector3 low = transform.position - size * 0.5f;
        Vector3 high = transform.position + size * 0.5f;
        return new Vector3(Mathf.Clamp(position.x, low.x, high.x), Mathf.Clamp(position.y, low.y, high.y), Mathf.Clamp(position.z, low.z, high.z));
    }
}

public static class Physics
{
    public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
    {
        return Engine.Live().OfType<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
    }
}
