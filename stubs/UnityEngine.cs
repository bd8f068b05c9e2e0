// Stand-in for the Unity engine: not Unity, only the UnityEngine members the game's scripts call,
// plus Engine, the host's side (simulated clock, coroutines, key presses, quit). What the device
// would do (sound, vibration, opening a page) is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        private readonly List<Component> components = new List<Component>();

        // Like Unity's constructor: the listed components are added; a Transform is always there.
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            if (!componentTypes.Any(t => typeof(Transform).IsAssignableFrom(t))) Add(new Transform());
            foreach (var t in componentTypes) Add((Component)Activator.CreateInstance(t));
        }

        public Transform transform => GetComponent<Transform>();
        /// <summary>
        /// Unlike Unity, which also calls OnEnable or OnDisable and affects children, this stub
        /// only sets the flag.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        private Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the named method, public or private, on each MonoBehaviour of this object.
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // A missing method is silently skipped here. Unity's SendMessage, by default, logs
                // an error when no receiver exists.
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector2 localPosition;
        public Vector2 localScale = new Vector2(1f, 1f);
    }

    public class RectTransform : Transform { }

    // A blank placeholder for the game's art.
    public class Sprite
    {
        public string name;
        public Sprite(string name) { this.name = name; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity returns a Coroutine that can be stopped, but this stub returns nothing.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
    }

    // The host's side of the engine: it advances the clock frame by frame and presses keys.
    public static class Engine
    {
        public static double time { get; private set; }
        public static bool quit { get; internal set; }
        private static readonly List<(IEnumerator routine, double due)> waiting = new List<(IEnumerator, double)>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool Idle => waiting.Count == 0;

        public static void Reset()
        {
            time = 0;
            quit = false;
            waiting.Clear();
            pressed.Clear();
        }

        public static void Press(KeyCode key) { pressed.Add(key); }

        // Ends a frame of dt seconds: resumes the coroutines whose wait has passed, releases the keys.
        public static void EndFrame(double dt)
        {
            time += dt;
            var due = waiting.Where(w => w.due <= time + 1e-6).ToList();
            waiting.RemoveAll(w => due.Contains(w));
            foreach (var w in due) Resume(w.routine);
            pressed.Clear();
        }

        // Runs a coroutine to its next yield; an exception is logged and ends it, as Unity does.
        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + e);
            }
        }
    }

    public enum KeyCode { Return, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// This is fixed to Android whatever machine runs it. Unity reports the actual platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("vibrate"); }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public void Play() { Console.WriteLine("sound " + gameObject.name + ": play"); }
        public void Pause() { Console.WriteLine("sound " + gameObject.name + ": pause"); }
        public void UnPause() { Console.WriteLine("sound " + gameObject.name + ": unpause"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Kept in a file in the working directory, so that a later launch finds what an earlier one saved.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, object> values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (var line in File.ReadAllLines(FileName).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Console.WriteLine("saved " + key + " = " + value);
            // Every set rewrites the whole file at once. Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }
}
