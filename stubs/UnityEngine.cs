// Stand-in for the Unity engine's object model (not the engine): objects, components and their
// lifecycle (Awake, Start, Update, OnDisable, Invoke, coroutines, SendMessage) as Unity runs them.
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
        internal bool destroyed;

        /// <summary>
        /// Destruction is immediate and sends neither OnDisable nor OnDestroy. Unity destroys at
        /// the end of the frame and calls both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                go.destroy_tree();
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        public static Object[] FindObjectsOfType(Type type)
            => Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

        // As in Unity, a destroyed object compares equal to null.
        static bool alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when a tag that is not defined in the
        /// project is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only Awake is sent on activation, never OnEnable. Unity also calls OnEnable here and
            // on AddComponent.
            if (!was && activeInHierarchy) awaken();
            else if (was && !activeInHierarchy) disable();
        }

        void awaken()
        {
            foreach (Component c in components.ToArray())
            {
                if (!activeInHierarchy) return;
                c.awake();
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.awaken();
        }

        void disable()
        {
            foreach (Component c in components.ToArray())
                if (c.state == 2) c.send("OnDisable");
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.disable();
        }

        internal void destroy_tree()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.destroy_tree();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) c.awake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        public static GameObject Find(string name)
            => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public static GameObject FindWithTag(string tag)
            => Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles is silently dropped, whereas Unity's default
            // logs an error.
            foreach (Component c in components.ToArray()) c.send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        // 0 not awake, 1 in Awake, 2 awake.
        internal int state;
        internal bool started;

        internal void awake()
        {
            if (state != 0) return;
            state = 1;
            send("Awake");
            state = 2;
        }

        // Calls a message method of the component's class, public or private, if it has one.
        internal void send(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !destroyed)
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public Component GetComponent(string type)
        {
            return gameObject.components.FirstOrDefault(c => {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type) return true;
                return false;
            });
        }

        public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            collect(gameObject, includeInactive, found);
            return found.ToArray();
        }

        static void collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children) collect(child.gameObject, includeInactive, found);
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.schedule(this, time, () => send(methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            step(routine);
        }

        void step(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds resumes at the next pass over due timers. For a
            // coroutine started in Start or Update, that pass comes later in the same frame,
            // whereas Unity waits a frame. Deactivating the object does not stop the coroutine
            // here, unlike Unity.
            if (routine.MoveNext())
                Engine.schedule(this, routine.Current is WaitForSeconds w ? w.seconds : 0, () => step(routine));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored, whereas Unity adds that component when this one is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain point that neither follows nor keeps its parent: moving a parent moves no child,
        /// unlike Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_transform;

        public Transform parent
        {
            get { return parent_transform; }
            set
            {
                parent_transform?.children.Remove(this);
                parent_transform = value;
                value?.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
    }

    /// <summary>
    /// The stand-in's own host (not Unity's): starts an empty scene, runs frames, sets a frame's
    /// input, and records what the game asked of the platform.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Component owner, float due, Action action)> timers = new List<(Component, float, Action)>();

        /// <summary>The level the game last asked to load, -1 when none since the scene started.</summary>
        public static int LevelToLoad = -1;
        public static string OpenedUrl;

        public static void NewScene()
        {
            objects.Clear();
            timers.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Input.clear();
            AudioListener.volume = 1;
            LevelToLoad = -1;
            OpenedUrl = null;
        }

        internal static void schedule(Component owner, float delay, Action action)
        {
            timers.Add((owner, Time.time + delay, action));
        }

        /// <summary>Runs one frame of the given length: Start where due, Update, then due Invokes and coroutines.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && runs(b))
                {
                    b.started = true;
                    b.send("Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
                if (runs(b)) b.send("Update");
            foreach (var timer in timers.Where(t => t.due <= Time.time).ToArray())
            {
                timers.Remove(timer);
                if (timer.owner != null) timer.action();
            }
            Input.clear();
        }

        static bool runs(MonoBehaviour b)
            => b != null && b.enabled && b.state == 2 && b.gameObject.activeInHierarchy;

        /// <summary>Sets the next frame's input: a mouse click, or a touch that begins, at a screen point.</summary>
        public static void SetInput(Vector2 position, bool touch)
        {
            if (touch)
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = position } };
            else
            {
                Input.mouse_down = true;
                Input.mousePosition = position;
            }
        }

        internal static int stable_hash(string text)
        {
            uint hash = 2166136261;
            foreach (char c in text) hash = (hash ^ c) * 16777619;
            return (int)hash;
        }
    }
}
