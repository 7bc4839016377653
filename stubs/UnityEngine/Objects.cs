// A stand-in for the Unity engine: objects, components and one frame loop, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static implicit operator bool(Object o) => o != null;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>A RectTransform takes the place of the plain Transform, as in the engine.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
    }

    public class RectTransform : Transform { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main => GameObject.all.Where(g => g.activeSelf)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        Material[] assigned = { }, instances;
        /// <summary>As in the engine, reading them gives this renderer its own copies of the assigned materials.</summary>
        public Material[] materials => instances ??= assigned.Select(m => new Material(m)).ToArray();
        public Material material { get => materials[0]; set { assigned = new[] { value }; instances = null; } }
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>The engine's part for the start and the tests: a new scene, and one frame at a time.</summary>
    public static class Engine
    {
        /// <summary>Drops every object and the input and quit state; PlayerPrefs stay, as across launches.</summary>
        public static void NewScene()
        {
            GameObject.all.Clear();
            Input.Clear();
            Application.isPlaying = true;
        }

        /// <summary>Start once before the first Update, then Update and LateUpdate, on each enabled
        /// MonoBehaviour of an active object; the input set for this frame is cleared after it.</summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            if (!Application.isPlaying) return;
            Time.deltaTime = deltaTime;
            var behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf;
            foreach (var b in behaviours)
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var message in new[] { "Update", "LateUpdate" })
                foreach (var b in behaviours)
                    if (b.started && Live(b)) Send(b, message);
            Input.Clear();
        }

        static void Send(MonoBehaviour b, string message) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(b, null);
    }
}
