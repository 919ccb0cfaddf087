// Stand-in for the Unity engine: screen, time, input, GUI, sound, resources and colours (there is no renderer or sound device).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

/// <summary>Size of the screen in pixels, set by the host.</summary>
public static class Screen
{
    public static int width = 800, height = 600;
}

/// <summary>Length of a frame in seconds, set by the host.</summary>
public static class Time
{
    public static float deltaTime = 0.02f;
}

public static class Input
{
    /// <summary>Mouse position in pixels, y up, set by the host.</summary>
    public static Vector3 mousePosition;
    /// <summary>The stand-in's own: whether the host holds the mouse button down, and the axes it holds.</summary>
    public static bool mouseHeld;
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    static bool _down, _downBefore;

    internal static void NextFrame()
    {
        _downBefore = _down;
        _down = mouseHeld;
    }

    /// <summary>
    /// The button number is ignored in this stub: every button reads the one held state, unlike
    /// Unity, which tracks each button.
    /// </summary>
    public static bool GetMouseButton(int button) => _down;
    public static bool GetMouseButtonDown(int button) => _down && !_downBefore;
    public static bool GetMouseButtonUp(int button) => _downBefore && !_down;
    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
}

public static class Debug
{
    /// <summary>Draws nothing: there is no renderer.</summary>
    public static void DrawRay(Vector3 start, Vector3 dir) { }
}

public struct Rect(float x, float y, float width, float height)
{
    internal float x = x, y = y, width = width, height = height;
}

public class GUISkin : Object { }

public class Texture : Object { }

public class Texture2D : Texture { }

public static class GUI
{
    public delegate void WindowFunction(int id);

    public static GUISkin skin;
    static Rect _window;

    /// <summary>Calls the window's function, with its buttons placed inside it, and returns its rect.</summary>
    public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
    {
        _window = clientRect;
        func(id);
        _window = new Rect();
        return clientRect;
    }

    /// <summary>True in the frame the mouse button is released over the button (GUI pixels, y down).</summary>
    public static bool Button(Rect position, Texture image)
    {
        float x = Input.mousePosition.x - _window.x - position.x;
        float y = Screen.height - Input.mousePosition.y - _window.y - position.y;
        return Input.GetMouseButtonUp(0) && x >= 0f && y >= 0f && x < position.width && y < position.height;
    }
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1f;
    /// <summary>The stand-in's own: the clips played, in order.</summary>
    public List<AudioClip> played = new List<AudioClip>();

    public void Play()
    {
        if (clip != null) played.Add(clip);
    }
}

public static class Resources
{
    /// <summary>An AudioClip for a sound file in the Resources folder beside the program, else null.</summary>
    public static Object Load(string path)
    {
        var folder = new DirectoryInfo(Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)));
        var sounds = folder.Exists ? folder.GetFiles(Path.GetFileName(path) + ".*") : new FileInfo[0];
        return sounds.Any(file => new[] { ".wav", ".ogg", ".mp3" }.Contains(file.Extension)) ? new AudioClip { name = path } : null;
    }
}

public struct Color
{
    public float r, g, b, a;

    /// <summary>
    /// Yellow is (1, 1, 0, 1) in this stub. Unity's is (1, 0.92, 0.016, 1).
    /// </summary>
    public static Color yellow => new Color { r = 1f, g = 1f, a = 1f };

    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public class Material : Object
{
    /// <summary>The stand-in's own: the colours set, by property name.</summary>
    public Dictionary<string, Color> colors = new Dictionary<string, Color>();

    public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
}

public class Renderer : Component
{
    public Material material = new Material();
}
