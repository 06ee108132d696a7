// A plain stand-in for the Unity engine, which cannot run here: only the members the game's scripts
// call, and the little the example host and the tests need to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public override string ToString() => $"({x}, {y}, {z})";
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Transform parent) => original.Copy(parent);

    /// <summary>
    /// Only a GameObject can be destroyed here: passing a component throws InvalidCastException,
    /// whereas Unity removes that component from its object.
    /// </summary>
    public static void Destroy(Object obj) => Engine.toDestroy.Add((GameObject)obj);
}

public class GameObject : Object
{
    public string name;
    public bool activeSelf { get; private set; } = true;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    internal bool destroyed;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    /// <summary>
    /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
    /// behaviours.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    /// <summary>
    /// A method name that no component has is skipped silently here, whereas Unity by default logs
    /// an error.
    /// </summary>
    public void SendMessage(string methodName) => components.ToList().ForEach(component => Engine.Call(component, methodName));

    /// <summary>
    /// The copy is active, as a prefab's copy is. A field that points at the original or one of its
    /// components points at the copy's.
    /// </summary>
    internal GameObject Copy(Transform parent)
    {
        var copy = new GameObject(name);
        copy.transform.position = transform.position;
        copy.transform.parent = parent;
        var copies = new Dictionary<object, object> { [this] = copy, [transform] = copy.transform };
        foreach (var component in components.Skip(1))
            copies[component] = component.Clone(copy);
        foreach (var component in components.Skip(1))
        {
            var clone = (Component)copies[component];
            for (var type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(clone) is object value && copies.TryGetValue(value, out var to))
                        field.SetValue(clone, to);
            copy.components.Add(clone);
        }
        copy.components.ForEach(component => Engine.Call(component, "Awake"));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component Clone(GameObject owner)
    {
        var clone = (Component)MemberwiseClone();
        clone.gameObject = owner;
        if (clone is MonoBehaviour behaviour)
            behaviour.started = false;
        return clone;
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
}

public class MonoBehaviour : Component
{
    internal bool started;

    /// <summary>
    /// Nothing is returned here, whereas Unity returns a Coroutine handle that can be passed to
    /// StopCoroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine, this);
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }

    /// <summary>
    /// No sound plays here, and isPlaying stays true until Pause, whereas in Unity it turns false
    /// when the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;

    public void Pause() => isPlaying = false;
}

public class WaitForSeconds
{
    internal long milliseconds;

    public WaitForSeconds(float seconds) => milliseconds = (long)Math.Round(seconds * 1000);
}

public static class Time
{
    public static float time => Engine.now / 1000f;
}

public static class Input
{
    /// <summary>
    /// The letters typed in this frame; empty after it.
    /// </summary>
    public static string inputString { get; set; } = "";
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

/// <summary>
/// Keeps its values in PlayerPrefs.txt in the working folder, one key=value a line.
/// </summary>
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, string> values;

    static Dictionary<string, string> Values => values ??= File.Exists(file)
        ? File.ReadLines(file).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim())
        : new Dictionary<string, string>();

    /// <summary>
    /// A stored value that does not parse as T, such as a float read back with GetInt, throws here,
    /// whereas Unity returns the default value.
    /// </summary>
    static T Get<T>(string key, T defaultValue) where T : IParsable<T> =>
        Values.TryGetValue(key, out var value) ? T.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

    static void Set(string key, IFormattable value)
    {
        Values[key] = value.ToString(null, CultureInfo.InvariantCulture);
        File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);

    public static void SetFloat(string key, float value) => Set(key, value);

    public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);

    public static void SetInt(string key, int value) => Set(key, value);
}

public static class Application
{
    public static event Action quitting;

    /// <summary>
    /// Only the quitting event is raised here; Unity also closes the built player.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

/// <summary>
/// The host's side: the build's scenes in build-index order, the live objects and the passing of time.
/// </summary>
public static class Engine
{
    public static List<(string name, Action create)> scenes = new();
    public static List<GameObject> objects = new();
    internal static List<GameObject> toDestroy = new();
    internal static List<(IEnumerator routine, MonoBehaviour owner, int frame, long wake)> routines = new();
    internal static int? sceneToLoad;
    internal static SceneManagement.Scene activeScene;
    internal static long now;
    static int frame;

    /// <summary>
    /// Runs frames of at most 0.1 s until that time has passed, at least one frame.
    /// </summary>
    public static void Run(float seconds)
    {
        var end = now + (long)Math.Round(seconds * 1000);
        do
        {
            Frame(Math.Min(100, end - now));
        }
        while (now < end);
    }

    static void Frame(long milliseconds)
    {
        frame++;
        now += milliseconds;
        StartAll();
        Behaviours().ForEach(behaviour => Call(behaviour, "Update"));
        foreach (var routine in routines.ToList())
        {
            if (frame > routine.frame && now >= routine.wake && !routine.owner.gameObject.destroyed)
            {
                routines.Remove(routine);
                Step(routine.routine, routine.owner);
            }
        }
        Input.inputString = "";

        if (sceneToLoad != null)
            toDestroy.AddRange(objects);
        foreach (var gameObject in toDestroy)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }
        toDestroy.Clear();
        routines.RemoveAll(routine => routine.owner.gameObject.destroyed);
        if (sceneToLoad is int index)
        {
            sceneToLoad = null;
            activeScene = new SceneManagement.Scene { name = scenes[index].name, buildIndex = index };
            scenes[index].create();
            StartAll();
        }
    }

    static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

    static void StartAll()
    {
        foreach (var behaviour in Behaviours().Where(behaviour => !behaviour.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
    }

    /// <summary>
    /// Calls a script's method by name, public or private, declared in its class or a base class.
    /// What the script throws is written to the error output and the game goes on.
    /// </summary>
    internal static void Call(object target, string name)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method == null)
                continue;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return;
        }
    }

    /// <summary>
    /// Runs a coroutine to its next yield: null resumes next frame, WaitForSeconds in the first frame
    /// at or after that time.
    /// </summary>
    internal static void Step(IEnumerator routine, MonoBehaviour owner)
    {
        try
        {
            if (!routine.MoveNext())
                return;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            return;
        }
        routines.Add((routine, owner, frame, now + ((routine.Current as WaitForSeconds)?.milliseconds ?? 0)));
    }
}
