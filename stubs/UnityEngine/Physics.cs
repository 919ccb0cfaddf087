// Stand-in for the Unity engine: vectors, camera, rays, bodies and contacts (no gravity, no collision response).
using System;
using System.Linq;

namespace UnityEngine;

public enum Space { World }

public enum PrimitiveType { Sphere, Cube }

[Flags]
public enum RigidbodyConstraints { FreezePositionZ = 1, FreezeRotationX = 2, FreezeRotationY = 4 }

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

    public void Normalize()
    {
        float length = magnitude;
        // Only an exactly zero length gives zero here, while Unity's Normalize also gives zero for
        // very small lengths.
        this = length > 0f ? this / length : zero;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Ray
{
    public Vector3 origin, direction;
}

public struct RaycastHit
{
    public Collider collider;
}

/// <summary>An orthographic camera looking along +z.</summary>
public class Camera : Component
{
    /// <summary>The stand-in's own: half the height of the view, in world units.</summary>
    public float orthographicSize = 5f;

    /// <summary>The camera tagged "MainCamera".</summary>
    public static Camera main =>
        Host.active.Where(obj => obj.tag == "MainCamera").Select(obj => obj.Get<Camera>()).FirstOrDefault();

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        float viewHeight = 2f * orthographicSize;
        return transform.position + new Vector3((position.x - Screen.width / 2f) * viewHeight / Screen.height,
            (position.y - Screen.height / 2f) * viewHeight / Screen.height, position.z);
    }

    public Ray ScreenPointToRay(Vector3 position) =>
        new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), direction = Vector3.forward };
}

public static class Physics
{
    /// <summary>Finds the nearest enabled collider of an active object along the ray, within the distance.</summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
    {
        hitInfo = new RaycastHit();
        foreach (var collider in Host.active.Select(obj => obj.collider).Where(c => c != null && c.enabled))
        {
            // The box of the collider's position and scale, cut axis by axis.
            float enter = 0f, exit = distance;
            var box = collider.transform;
            for (int axis = 0; axis < 3 && enter <= exit; axis++)
            {
                float low = box.position[axis] - box.localScale[axis] / 2f - origin[axis], high = low + box.localScale[axis];
                if (direction[axis] == 0f)
                {
                    if (low > 0f || high < 0f) enter = float.MaxValue;
                }
                else
                {
                    enter = Math.Max(enter, Math.Min(low / direction[axis], high / direction[axis]));
                    exit = Math.Min(exit, Math.Max(low / direction[axis], high / direction[axis]));
                }
            }
            // A ray that starts inside a box hits it here with enter 0, while Unity's Raycast does
            // not detect colliders that contain the ray's origin.
            if (enter <= exit)
            {
                distance = enter;
                hitInfo.collider = collider;
            }
        }
        return hitInfo.collider != null;
    }
}

public class Collider : Component
{
    public bool enabled = true;
}

/// <summary>A contact, reported by the host.</summary>
public class Collision
{
    public GameObject gameObject;
}

public class FixedJoint : Component
{
    public Rigidbody connectedBody;
}

public class Rigidbody : Component
{
    public float mass = 1f;
    public Vector3 velocity;
    public RigidbodyConstraints constraints;

    public Vector3 worldCenterOfMass => transform.position;

    /// <summary>Changes the velocity by force / mass over this frame.</summary>
    public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;

    internal void Step()
    {
        var move = velocity * Time.deltaTime;
        if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0f;
        transform.position += move;
    }
}
