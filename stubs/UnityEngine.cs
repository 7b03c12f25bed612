// Plain stand-in for the Unity engine (UnityEngine), which can't be had here: the engine is not
// rebuilt. It holds what the game's scripts, the example and the tests call, each doing its work:
// objects and their components, PlayerPrefs in memory, and Engine.Frame, Unity's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object goes inactive and gets no more frames. The delay t is not kept: the scripts pass 0.
        public static void Destroy(Object obj, float t = 0)
        {
            ((GameObject)obj).SetActive(false);
            Engine.objects.Remove((GameObject)obj);
        }

        // A copy of the object, placed at that position; the objects here carry no scripts to copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(go => go.activeSelf && go.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        // Calls that method on each script of the object, private ones too; an inactive object gets none.
        public void SendMessage(string methodName, object value)
        {
            if (!active) return;
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the coroutine up to its first yield; Engine.Frame goes on with it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Resume(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Collider : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Component
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }

    // Saved values, kept in memory; a missing key reads 0.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    // The frame loop that Unity runs, and the loaded scene's objects and coroutines.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static double time;

        // One frame of that many seconds: Start once for each new script, then Update, then the
        // coroutines whose WaitForSeconds has passed in scaled time.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var script in Scripts())
            {
                if (script.started) continue;
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts())
                if (script.started) Call(script, "Update");
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutines.Contains(coroutine) || coroutine.due > time) continue;
                if (InScene(coroutine.owner)) Resume(coroutine);
                else coroutines.Remove(coroutine);
            }
        }

        // Loading a scene ends the scripts of the one before and their coroutines.
        internal static void Unload()
        {
            objects.Clear();
            coroutines.Clear();
        }

        internal static void Resume(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (!coroutine.routine.MoveNext()) return;
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.due = time + (wait == null ? 0 : wait.seconds);
            coroutines.Add(coroutine);
        }

        internal static void Call(Component script, string methodName, params object[] args)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
        }

        static bool InScene(MonoBehaviour script)
        {
            return script.gameObject.activeSelf && objects.Contains(script.gameObject);
        }

        // The scripts of the scene, each read just before its call so that a destroyed object or a
        // scene load in this frame stops the rest.
        static IEnumerable<MonoBehaviour> Scripts()
        {
            foreach (var go in objects.ToArray())
                foreach (var component in go.components.ToArray())
                    if (component is MonoBehaviour && InScene((MonoBehaviour)component))
                        yield return (MonoBehaviour)component;
        }
    }
}
