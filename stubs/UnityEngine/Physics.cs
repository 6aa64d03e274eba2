// Stand-in for the Unity engine: vectors, box colliders and the sphere overlap query.
using System;
using System.Linq;

namespace UnityEngine;

public struct Vector3
{
    public static readonly Vector3 zero = new Vector3(0, 0, 0);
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

    public float magnitude
    {
        get
        {
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }
    }

    public Vector3 normalized
    {
        get
        {
            return this * (1 / magnitude);
        }
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        return (a - b).magnitude;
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
        return Engine.objects.Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components.OfType<Collider>())
            .Where(c => Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
    }
}
