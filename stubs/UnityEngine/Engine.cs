// Stand-in for the Unity engine's core (UnityEngine), which this machine lacks: objects,
// components, the frame loop, coroutines and trigger delivery, with only what src/ calls plus the
// calls the example host and the tests make. No rendering and no physics: the host says which
// objects touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's loop, driven by the host: one Frame() a frame.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly 1/32 s here, so at timeScale 1 Time.time after n frames is
        /// n/32; in Unity the frame length varies.
        /// </summary>
        public const float deltaTime = 1f / 32;
        public static int frameCount;
        internal static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject[]> contacts = new List<GameObject[]>();

        class Routine { public IEnumerator body; public int frame; public float until; }

        /// <summary>Start where not yet run, trigger stays, Update, coroutines, then the clock.</summary>
        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var pair in contacts.ToList())
                if (pair[0].activeInHierarchy && pair[1].activeInHierarchy)
                    Touch(pair, "OnTriggerStay");
            foreach (var b in Behaviours())
                Call(b, "Update", null);
            foreach (var r in routines.ToList())
                if (frameCount > r.frame && Time.time >= r.until)
                    Step(r);
            Time.time += deltaTime * Time.timeScale;
            frameCount++;
            Input.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        /// <summary>Unloads the scene: every object, coroutine and contact goes.</summary>
        public static void Clear()
        {
            live.Clear();
            routines.Clear();
            contacts.Clear();
            Input.Clear();
        }

        /// <summary>Two colliders start touching: each side gets OnTriggerEnter, then a stay a frame.</summary>
        public static void Enter(GameObject a, GameObject b)
        {
            contacts.Add(new[] { a, b });
            Touch(new[] { a, b }, "OnTriggerEnter");
        }

        public static void Exit(GameObject a, GameObject b)
        {
            contacts.RemoveAll(p => p[0] == a && p[1] == b);
            Touch(new[] { a, b }, "OnTriggerExit");
        }

        static void Touch(GameObject[] pair, string message)
        {
            pair[0].SendMessage(message, pair[1].GetComponent<Collider>());
            pair[1].SendMessage(message, pair[0].GetComponent<Collider>());
        }

        static List<MonoBehaviour> Behaviours() =>
            live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToList();

        internal static void Call(MonoBehaviour target, string method, object value)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>Runs a coroutine up to its first yield at once, as Unity does.</summary>
        internal static void Start(IEnumerator body)
        {
            var r = new Routine { body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount;
            r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Removal is immediate here, while Unity destroys at the end of the current frame; the
            // cast accepts only a GameObject, whereas Unity also destroys components.
            var g = (GameObject)obj;
            Engine.live.Remove(g);
            foreach (var child in g.transform.children.ToList())
                Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.live.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable and stops the
        /// coroutines of a deactivated object's scripts, which here keep running.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method, private ones too, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here; Unity's SendMessage by default
            // logs an error when nothing receives it.
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// A tag that was never defined gives null here; Unity throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null)
                    found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Start(routine); }

        public static void print(object message) { Console.Error.WriteLine(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }
}
