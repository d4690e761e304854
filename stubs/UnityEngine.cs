// Stand-in for the Unity engine: what src/, the start and the tests use, run headless.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static float time;

    public static void Frame(float step)
    {
        Time.deltaTime = step * Time.timeScale;
        time += Time.deltaTime;
        objects.RemoveAll(g => g.Gone);
        foreach (var g in objects.ToArray())
            foreach (var c in g.components.ToArray())
                if (g.activeSelf && !g.Gone) c.Tick();
        if (SceneManager.pending is int i)
        {
            SceneManager.pending = null;
            foreach (var g in objects)
                if (g.transform.parent is null && !g.kept) g.dead = true;
            SceneManager.scenes[i]();
        }
    }
}

public class Object
{
    internal bool dead;
    internal virtual bool Gone => dead;
    public static implicit operator bool(Object o) => o is not null && !o.Gone;
    public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static void Destroy(Object o) => o.dead = true;
    public static void DontDestroyOnLoad(GameObject g) => g.kept = true;
}

public class GameObject : Object
{
    internal List<Component> components = new();
    internal bool kept;
    public bool activeSelf { get; private set; } = true;
    public GameObject() => Engine.objects.Add(this);
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();
    internal override bool Gone => dead || transform.parent is { } p && p.Gone;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal override bool Gone => dead || gameObject.Gone;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal virtual void Tick() { }
}

public class MonoBehaviour : Component
{
    bool awake;
    List<(IEnumerator routine, float until)> waiting = new();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting.Add((routine, Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
    }

    internal override void Tick()
    {
        var due = waiting.ToArray();
        // Awake and Start both run on the first tick, unlike Unity, which calls Awake as soon as
        // the component is added to an active object.
        if (!awake)
        {
            awake = true;
            Call("Awake");
            Call("Start");
        }
        Call("Update");
        foreach (var w in due)
            if (Engine.time >= w.until && waiting.Remove(w)) StartCoroutine(w.routine);
    }

    void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;
    public Transform parent;

    public void Rotate(Vector3 e)
    {
        e *= MathF.PI / 180;
        rotation *= Quaternion.CreateFromYawPitchRoll(e.Y, e.X, e.Z);
    }
}

public class RectTransform : Transform { }

public static class QuaternionExtensions
{
    extension(Quaternion)
    {
        public static Quaternion LookRotation(Vector3 v) => Quaternion.CreateFromYawPitchRoll(MathF.Atan2(v.X, v.Z), -MathF.Atan2(v.Y, MathF.Sqrt(v.X * v.X + v.Z * v.Z)), 0);
    }
}

public class Animation : Component
{
    string playing;
    /// <summary>
    /// The clip switches at once, unlike Unity, whose CrossFade blends into it over a fade length.
    /// </summary>
    public void CrossFade(string clip) => playing = clip;
    public bool IsPlaying(string clip) => playing == clip;
}

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public enum RuntimePlatform { LinuxPlayer, OSXEditor }

public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

public static class Application
{
    public static RuntimePlatform platform;
    /// <summary>
    /// Settable here; in Unity this property is read-only.
    /// </summary>
    public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}
