// Stand-in for the Unity engine: the UnityEngine members the scripts call, with a frame step of its
// own (Engine.Frame) and key presses (Input.Press).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Does nothing here, while Unity keeps the object across scene loads; this stub has no scenes.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<MonoBehaviour> components = new();
    public readonly string name;

    public GameObject(string name) { this.name = name; all.Add(this); }

    public static GameObject Find(string name) => all.Find(g => g.name == name);

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        component.Call("Awake");
        return component;
    }

    public void SendMessage(string methodName, string value)
    {
        // Components without the method are skipped silently, whereas Unity's SendMessage by
        // default logs an error when no receiver has it.
        foreach (var component in components) component.Call(methodName, value);
    }
}

public class MonoBehaviour : Object
{
    public GameObject gameObject { get; internal set; }
    internal bool started;

    internal object Call(string methodName, params object[] args) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    public void StartCoroutine(string methodName) => Engine.Run((IEnumerator)Call(methodName));
}

public class WaitForSeconds(float seconds)
{
    internal readonly float seconds = seconds;
}

public static class Engine
{
    static float time;
    static readonly List<(IEnumerator routine, float at)> waiting = new();

    // One frame of the given length: Start before a component's first Update, Update, then the
    // coroutines whose wait has passed.
    public static void Frame(float seconds)
    {
        time += seconds;
        foreach (var component in GameObject.all.SelectMany(g => g.components).ToList())
        {
            if (!component.started) { component.started = true; component.Call("Start"); }
            component.Call("Update");
        }
        foreach (var due in waiting.FindAll(w => w.at <= time)) { waiting.Remove(due); Run(due.routine); }
        Input.key = null;
    }

    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext()) waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}

public enum KeyCode { Escape = 27 }

public static class Input
{
    internal static KeyCode? key;
    public static void Press(KeyCode key) => Input.key = key; // held down in the next frame
    public static bool GetKeyDown(KeyCode key) => Input.key == key;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    /// <summary>
    /// Values live only in memory for the run, whereas Unity's PlayerPrefs are saved on the device.
    /// </summary>
    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
}

public class AndroidJavaObject : IDisposable
{
    public void Dispose() { }
}

// Found by its Java name among the stand-in classes; a missing one throws, as on a device.
public class AndroidJavaClass(string className) : AndroidJavaObject
{
    readonly Type type = Type.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className);

    public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);
    public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
    public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);
}
