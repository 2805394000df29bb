// Stand-in for the Unity engine: its frame loop, scenes, keys and touches.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static string scene;
        public static bool quit;
        internal static int count;
        internal static string next;
        internal static List<Call> invokes = new List<Call>();
        internal static HashSet<GameObject> dead = new HashSet<GameObject>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
        static Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            dead.Clear();
            next = null;
            scene = name;
            scenes[name]();
        }

        // Takes an object and its children out of the scene, to be copied by Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var c in go.transform.children)
            {
                Prefab(c.gameObject);
            }
            return go;
        }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var live = Behaviours();
            var calls = invokes.ToArray();
            foreach (var b in live)
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    // Start is the first message a behaviour gets here. No Awake is ever sent,
                    // unlike Unity, which calls Awake before OnEnable and Start.
                    Send(b, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Run(live, "FixedUpdate");
                foreach (var o in objects.ToArray())
                {
                    var rb = o.GetComponent<Rigidbody2D>();
                    if (rb != null && o.activeInHierarchy)
                    {
                        // Bodies only move by their velocity. Unlike Unity's physics, nothing
                        // collides or bounces, and touches happen only through Collide.
                        o.transform.position = o.transform.position + (Vector3)rb.velocity * Time.deltaTime;
                    }
                }
            }
            Run(live, "Update");
            foreach (var c in calls)
            {
                c.time -= Time.deltaTime;
                if (c.time <= 0 && invokes.Remove(c))
                {
                    Send(c.target, c.method);
                }
            }
            foreach (var o in dead)
            {
                // Removal sends no OnDisable or OnDestroy, unlike Unity, which sends both to a
                // destroyed object's scripts.
                Remove(o);
            }
            dead.Clear();
            if (next != null)
            {
                Load(next);
            }
            before = new HashSet<KeyCode>(keys);
        }

        // Reports that two objects touched: each behaviour of each is told of the other.
        public static void Collide(GameObject a, GameObject b)
        {
            foreach (var c in a.components.ToArray())
            {
                Send(c, "OnCollisionEnter2D", new Collision2D(b));
            }
            foreach (var c in b.components.ToArray())
            {
                Send(c, "OnCollisionEnter2D", new Collision2D(a));
            }
        }

        internal static void Enable(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (var c in go.components.ToArray())
            {
                Send(c, "OnEnable");
            }
            foreach (var t in go.transform.children.ToArray())
            {
                Enable(t.gameObject);
            }
        }

        internal static void Send(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name);
            if (!found.TryGetValue(key, out var m))
            {
                m = found[key] = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (c is MonoBehaviour && m != null)
            {
                m.Invoke(c, args);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var o in objects.ToArray())
            {
                foreach (var c in o.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        static void Run(List<MonoBehaviour> live, string name)
        {
            foreach (var b in live)
            {
                if (b.started && b.gameObject.activeInHierarchy)
                {
                    Send(b, name);
                }
            }
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            invokes.RemoveAll(c => c.target.gameObject == o);
            foreach (var t in o.transform.children.ToArray())
            {
                Remove(t.gameObject);
            }
            o.transform.parent = null;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key) && !Engine.before.Contains(key);
        }
    }

    public enum KeyCode
    {
        A, C, D, H, L, N, P, S, T, W, Space, Tab, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only sets a flag that the command loop checks. Unity's Application.Quit shuts the
            // player down.
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}
