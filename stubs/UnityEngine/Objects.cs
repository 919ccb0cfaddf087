// Stand-in for the Unity engine: objects, components, scripts and the host's frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>Base of everything the engine holds.</summary>
public class Object
{
    public string name;

    /// <summary>Takes a component off its object, or an object out of the scene; null does nothing.</summary>
    public static void Destroy(Object obj)
    {
        // This stub removes at once. Unity destroys at the end of the current frame, so the object
        // still answers until then.
        if (obj is Component component) component.gameObject.components.Remove(component);
        else Host.objects.Remove(obj as GameObject);
    }

    /// <summary>Copies a GameObject with its components into the scene.</summary>
    public static Object Instantiate(Object original)
    {
        // Only this object's own components are copied, unlike Unity, which also copies its
        // children.
        var source = (GameObject)original;
        var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
        copy.components.Clear();
        foreach (var component in source.components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }
}

/// <summary>An object of the scene: its transform and the other components on it.</summary>
public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent("Transform");
        Host.objects.Add(this);
    }

    /// <summary>An object with a Collider and a Renderer.</summary>
    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var primitive = new GameObject(type.ToString());
        primitive.AddComponent("Collider");
        primitive.AddComponent("Renderer");
        return primitive;
    }

    public Transform transform => Get<Transform>();
    public Collider collider => Get<Collider>();
    public Rigidbody rigidbody => Get<Rigidbody>();
    public Renderer renderer => Get<Renderer>();

    internal T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    /// <summary>Makes the component whose class has that name, looked up in the loaded assemblies.</summary>
    public Component AddComponent(string className)
    {
        var type = System.AppDomain.CurrentDomain.GetAssemblies()
            .Select(assembly => assembly.GetType(className) ?? assembly.GetType("UnityEngine." + className))
            .First(found => found != null && found.IsSubclassOf(typeof(Component)));
        var component = (Component)System.Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public Component GetComponent(string type) => components.FirstOrDefault(component => component.GetType().Name == type);

    /// <summary>Calls the method of that name on each script of this object.</summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>().ToList())
        {
            script.Call(methodName, value);
        }
    }
}

/// <summary>A part of a GameObject.</summary>
public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public Collider collider => gameObject.collider;
    public Rigidbody rigidbody => gameObject.rigidbody;
    public Renderer renderer => gameObject.renderer;
    public AudioSource audio => gameObject.Get<AudioSource>();
}

/// <summary>A script: the host calls its Start, Update, OnGUI and contact messages by name.</summary>
public class MonoBehaviour : Component
{
    internal bool started;

    public static void print(object message) => System.Console.WriteLine(message);

    internal void Call(string methodName, object value = null)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}

/// <summary>Place, scale and turn of an object, and its children.</summary>
public class Transform : Component, IEnumerable
{
    public Vector3 position;
    /// <summary>The stand-in's own: size of the object's box collider, set by the scene.</summary>
    public Vector3 localScale = new Vector3(1f, 1f, 1f);
    /// <summary>The stand-in's own: turns about the world axes in degrees, summed (exact for turns about one axis).</summary>
    public Vector3 eulerAngles;
    /// <summary>
    /// Setting parent here moves nothing, and a child keeps its own world position when the parent
    /// moves. In Unity a child follows its parent.
    /// </summary>
    public Transform parent;

    List<Transform> children => Host.objects.Select(obj => obj.transform).Where(child => child.parent == this).ToList();

    public int childCount => children.Count;

    public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));

    public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles += eulers;

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

/// <summary>The stand-in's own, not Unity's API: the objects in play and the frame that the host plays.</summary>
public static class Host
{
    public static List<GameObject> objects = new List<GameObject>();

    /// <summary>The objects in play that are active.</summary>
    internal static IEnumerable<GameObject> active => objects.Where(obj => obj.active);

    /// <summary>Empties the scene and lets go of the mouse and the keys.</summary>
    public static void Clear()
    {
        objects.Clear();
        Input.mouseHeld = false;
        Input.axes.Clear();
        Input.NextFrame();
        Input.NextFrame();
    }

    /// <summary>Start once and Update for each script in play, then OnGUI, then each Rigidbody moves by its velocity.</summary>
    public static void Frame()
    {
        Input.NextFrame();
        var scripts = active.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
        foreach (var script in scripts.Where(InPlay))
        {
            if (!script.started)
            {
                script.started = true;
                script.Call("Start");
            }
            script.Call("Update");
        }
        foreach (var script in scripts.Where(InPlay))
        {
            script.Call("OnGUI");
        }
        foreach (var body in active.Select(obj => obj.rigidbody).Where(body => body != null))
        {
            body.Step();
        }
    }

    static bool InPlay(MonoBehaviour script) =>
        objects.Contains(script.gameObject) && script.gameObject.active && script.gameObject.components.Contains(script);
}
