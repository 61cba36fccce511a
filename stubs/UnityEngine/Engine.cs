// Stand-in for the Unity engine, not Unity's code: objects, components, the message lifecycle
// (Awake, OnEnable, OnDisable, Start), coroutines and a frame loop that a host program drives.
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

        /// <summary>
        /// This stub only checks for null; Unity's conversion also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Depth first, on active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = gameObject.activeInHierarchy ? GetComponent<T>() : default;
            foreach (var child in transform.children)
                if (found == null) found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public readonly List<Transform> children = new List<Transform>();

        public Transform root => parent == null ? this : parent.root;

        /// <summary>
        /// Unlike Unity, a null parent throws here, and the former parent keeps this transform in
        /// its children list.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m && m.awake && gameObject.activeInHierarchy) m.send(on ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public static void print(object message) => Console.WriteLine(message);

        // A message or coroutine is looked up on the class first, then on its bases, private ones too.
        MethodInfo find(string method)
        {
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        internal void send(string message)
        {
            try { find(message)?.Invoke(this, null); }
            catch (TargetInvocationException e) { print(e.InnerException); }
        }

        public void StartCoroutine(string methodName) => Engine.start(this, methodName, (IEnumerator)find(methodName).Invoke(this, null));

        public void StartCoroutine(IEnumerator routine) => Engine.start(this, null, routine);

        public void StopCoroutine(string methodName) => Engine.stop(this, methodName);
    }

    public sealed class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, adding a MonoBehaviour to an active object sends no Awake or OnEnable
        /// here; those come only from activate.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Engine.loading) activate(value);
        }

        internal void activate(bool on)
        {
            foreach (var m in components.OfType<MonoBehaviour>().ToList())
            {
                if (on && !m.awake)
                {
                    m.awake = true;
                    m.send("Awake");
                }
                if (m.enabled && m.awake) m.send(on ? "OnEnable" : "OnDisable");
            }
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.activate(on);
        }
    }

    /// <summary>For the host program: it supplies the objects of each build index and runs the frames.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<int> build_scene;
        public static bool quit;
        internal static bool loading;
        internal static int active_scene, pending = -1;
        static double time;
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double at;
            public bool done;
        }

        /// <summary>Loads a requested scene, calls Start where due, then resumes the coroutines whose wait is over.</summary>
        public static void Frame(float dt)
        {
            // Unlike Unity, no Update or LateUpdate is ever sent; scripts run only through
            // messages, coroutines and clicks.
            if (pending >= 0) load();
            time += dt;
            var due = routines.Where(r => r.at <= time).ToList();
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
                foreach (var m in o.components.OfType<MonoBehaviour>().Where(m => m.enabled && !m.started).ToList())
                {
                    m.started = true;
                    m.send("Start");
                }
            foreach (var r in due)
                if (!r.done) step(r);
            routines.RemoveAll(r => r.done);
        }

        static void load()
        {
            objects.Clear();
            routines.Clear();
            active_scene = pending;
            pending = -1;
            loading = true;
            build_scene(active_scene);
            loading = false;
            foreach (var o in objects.Where(o => o.transform.parent == null && o.activeSelf).ToList()) o.activate(true);
        }

        internal static void start(MonoBehaviour owner, string name, IEnumerator body)
        {
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            step(r);
        }

        internal static void stop(MonoBehaviour owner, string name)
        {
            foreach (var r in routines)
                if (r.owner == owner && r.name == name) r.done = true;
        }

        static void step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) r.done = true;
            }
            catch (Exception e)
            {
                MonoBehaviour.print(e);
                r.done = true;
            }
            r.at = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }
}
