// A plain stand-in for the Unity engine: only the members that src/ and the example call.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static float time;
    public static readonly List<GameObject> scene = new();
    static readonly HashSet<MonoBehaviour> started = new();
    internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
    internal static readonly List<(GameObject obj, float at)> doomed = new();

    public static void Reset()
    {
        time = 0;
        scene.Clear();
        started.Clear();
        routines.Clear();
        doomed.Clear();
    }

    // A behaviour created during a frame starts on the next one.
    public static void Frame(float deltaTime)
    {
        time += deltaTime;
        foreach (var d in doomed.FindAll(d => d.at <= time))
        {
            doomed.Remove(d);
            scene.Remove(d.obj);
            started.ExceptWith(d.obj.components.OfType<MonoBehaviour>());
        }
        foreach (var r in routines.FindAll(r => r.at <= time))
        {
            if (routines.Remove(r))
            {
                Resume(r.owner, r.routine);
            }
        }
        var live = scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var b in live.Where(started.Add).ToList())
        {
            // Only Start and Update are called here; Unity also calls Awake and OnEnable, which
            // behaviours never receive in this stub.
            Call(b, "Start");
        }
        foreach (var b in live)
        {
            Call(b, "Update");
        }
    }

    // The key is down for one frame.
    public static void Press(KeyCode key)
    {
        Input.down = key;
        Frame(0);
        Input.down = null;
        Frame(0);
    }

    static void Call(MonoBehaviour b, string method)
    {
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)");
        foreach (var c in original.components)
        {
            var part = (Component)c.MemberwiseClone();
            part.gameObject = copy;
            copy.components.Add(part);
        }
        return copy;
    }

    public static void Destroy(GameObject obj, float t)
    {
        Engine.doomed.Add((obj, Engine.time + t));
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Returns nothing, where Unity returns a Coroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

    public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
}

public class WaitForSeconds
{
    public readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new Color(1, 1, 1, 1);
    public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)Math.Round(f);
}

public enum KeyCode
{
    Alpha1, Alpha2, Q, W, E, R, T, Y, U, I, O, P, A, S, D, F, G, H, J, K, L, Semicolon, Z, X, C, V, B
}

public static class Input
{
    internal static KeyCode? down;

    public static bool GetKeyDown(KeyCode key) => down == key;
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Component
{
    public float volume = 1;
    public AudioClip clip;
    public bool isPlaying;

    /// <summary>
    /// isPlaying never turns false here, as it does in Unity when the clip ends; a source stays
    /// playing until its object leaves the scene.
    /// </summary>
    public void Play() => isPlaying = true;
}

public static class Resources
{
    public static T Load<T>(string path) where T : Object
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
        if (!File.Exists(file))
        {
            return null;
        }
        byte[] wav = File.ReadAllBytes(file);
        // The data's size over the byte rate, in a plain 44-byte WAV header.
        return new AudioClip { name = Path.GetFileName(path), length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28) } as T;
    }
}
