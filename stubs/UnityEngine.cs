// Stand-in for the Unity engine: only what src/ and the start call, and a frame loop (Engine).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}

public class Transform
{
    public Vector3 position;
}

// A 2 x 2 box around the object's position.
public class Collider2D
{
    public GameObject gameObject;
}

public class GameObject
{
    public string name, tag;
    public bool activeSelf = true;
    public Transform transform = new();
    public Collider2D collider;
    public List<MonoBehaviour> scripts;
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        scripts = components.Select(t => (MonoBehaviour)Activator.CreateInstance(t)).ToList();
        scripts.ForEach(b => b.gameObject = this);
    }
    public void SetActive(bool value) => activeSelf = value;
}

public class MonoBehaviour
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    internal bool started;
    internal Dictionary<string, double[]> timers = new();
    public void InvokeRepeating(string methodName, float time, float repeatRate) => timers[methodName] = new double[] { time, repeatRate };
    public static GameObject Instantiate(GameObject original)
    {
        // Unity's clone keeps the original's position and active state. This stub's copy starts at
        // the origin and always active.
        var copy = new GameObject(original.name, original.scripts.Select(b => b.GetType()).ToArray());
        copy.tag = original.tag;
        // Every copy gets a collider here, even when the original has none, unlike Unity, which
        // copies only existing components.
        copy.collider = new Collider2D { gameObject = copy };
        Engine.Add(copy);
        return copy;
    }
    /// <summary>
    /// Unity defers destruction until after the current Update loop. This stub removes the object
    /// at once, so it is skipped for the rest of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);
    internal void Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

// A 1600 x 900 pixel screen, 20 pixels a unit, centred on the origin.
public class Camera
{
    public static Camera main = new();
    public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x / 20 - 40, position.y / 20 - 22.5f, position.z);
}

public static class Input
{
    public static Vector3 mousePosition;
}

public static class Random
{
    /// <summary>
    /// Unity's float Range can return max. System.Random's NextDouble never reaches 1, so this stub
    /// never returns max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public static class Time
{
    public static float timeScale = 1f, deltaTime;
}

public static class Engine
{
    // The build settings: each scene's name and maker.
    public static Dictionary<string, Func<GameObject[]>> scenes = new();
    public static string scene;
    public static List<GameObject> objects = new();
    static HashSet<(GameObject, GameObject)> touching = new();

    public static void Add(GameObject obj)
    {
        objects.Add(obj);
        // Unity calls Awake only on active objects. This stub calls it on inactive ones too.
        obj.scripts.ForEach(b => b.Call("Awake"));
    }

    public static void Load(string name)
    {
        objects.Clear();
        scene = name;
        foreach (var o in scenes[name]()) Add(o);
    }

    // Timers, then Start and Update, then triggers; destroyed objects are skipped.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime * Time.timeScale;
        foreach (var b in Scripts())
        {
            foreach (var t in b.timers) for (t.Value[0] -= Time.deltaTime; t.Value[0] <= 0; t.Value[0] += t.Value[1]) b.Call(t.Key);
        }
        foreach (var b in Scripts())
        {
            if (!b.started) b.Call("Start");
            b.started = true;
            b.Call("Update");
        }
        if (Time.timeScale > 0) Touch();
    }

    static IEnumerable<MonoBehaviour> Scripts() => objects.ToArray().SelectMany(o => o.scripts).Where(b => b.gameObject.activeSelf && objects.Contains(b.gameObject));

    static void Touch()
    {
        var live = objects.FindAll(o => o.activeSelf && o.collider != null);
        var now = live.SelectMany(a => live, (a, b) => (a, b)).Where(t => t.a != t.b && Near(t.a.transform.position, t.b.transform.position)).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
        {
            if (objects.Contains(a) && objects.Contains(b)) a.scripts.ForEach(s => s.Call("OnTriggerEnter2D", b.collider));
        }
        touching = now;
    }

    static bool Near(Vector3 p, Vector3 q) => Math.Abs(p.x - q.x) < 2 && Math.Abs(p.y - q.y) < 2;
}
