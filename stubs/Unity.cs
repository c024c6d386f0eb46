// A stand-in for the Unity engine, not the real thing: the members that the game's scripts call, and
// what the host in example/ needs to lay out a scene and run frames (Engine). Positions are world
// positions, and every collider is a box from its position and localScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }

        // Copies the object and its components into the scene; the copies get Start of their own.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = position;
            copy.transform.localScale = original.transform.localScale;
            foreach (var part in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public GameObject parent;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal bool destroyed;
        public readonly List<Component> components = new List<Component>();

        // A new object goes into the open scene, as in the engine.
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // Hiding a panel hides what is on it.
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the named method to its first yield; the engine resumes it after each frame's Update.
        public void StartCoroutine(string methodName)
        {
            Engine.resume(new Engine.Routine { owner = this, body = (IEnumerator)Engine.send(this, methodName) });
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Component
    {
        public static Camera main;
        public float orthographicSize = 5;
        public Camera() { main = this; }
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Collider2D : Component { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down => new Vector3(0, -1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float timeSinceLevelLoad;
    }

    // Saved keys, kept in memory for the run.
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>(StringComparer.Ordinal);
        public static int GetInt(string key) => saved.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) { saved[key] = value; }
        public static void DeleteAll() { saved.Clear(); }
    }

    // The frame loop; the host sets layout, which lays the scene of a build index.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<int> layout;
        internal static int? pending;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
        }

        // One frame of the given seconds: a pending scene load, Start, trigger contacts, Update,
        // coroutines, then destroyed objects go.
        public static void Frame(float seconds)
        {
            if (pending is int index)
            {
                pending = null;
                objects.Clear();
                routines.Clear();
                contacts.Clear();
                Time.timeSinceLevelLoad = 0;
                layout(index);
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                send(script, "Start");
            }
            touch();
            foreach (var script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy))
                send(script, "Update");
            foreach (var routine in routines.ToList())
                if (Time.timeSinceLevelLoad >= routine.until)
                    resume(routine);
            objects.RemoveAll(o => o.destroyed);
        }

        // OnTriggerEnter2D goes to the scripts of both colliders when their boxes start to overlap.
        static void touch()
        {
            var boxes = objects.Where(o => o.activeInHierarchy && !o.destroyed).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Transform a = boxes[i].transform, b = boxes[j].transform;
                    if (Math.Abs(a.position.x - b.position.x) * 2 >= a.localScale.x + b.localScale.x
                        || Math.Abs(a.position.y - b.position.y) * 2 >= a.localScale.y + b.localScale.y)
                        continue;
                    now.Add((boxes[i], boxes[j]));
                    if (contacts.Contains((boxes[i], boxes[j])))
                        continue;
                    enter(boxes[i], boxes[j]);
                    enter(boxes[j], boxes[i]);
                }
            contacts = now;
        }

        static void enter(Collider2D self, Collider2D other)
        {
            foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                send(script, "OnTriggerEnter2D", other);
        }

        internal static void resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            routine.until = Time.timeSinceLevelLoad + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(routine);
        }

        // Scripts' messages are private methods, called by name as the engine does.
        internal static object send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;

        // A hidden or locked button ignores the press.
        public void Press()
        {
            if (interactable && gameObject.activeInHierarchy)
                onClick?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene switches at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
        }
    }
}
