// Plain stand-in for the Unity engine, which cannot run here: only what the scripts in src/ call,
// plus the engine's part that runs them (components, frames, clicks, coroutines, scene loads).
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
        /// Ends a GameObject at once: it gets no more frames, clicks or coroutines, and its
        /// components' OnDestroy runs.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            if (!GameObject.live.Remove(go))
            {
                return;
            }
            foreach (var c in go.components)
            {
                GameObject.Call(c, "OnDestroy");
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keepOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            live.Add(this);
        }

        internal bool alive => live.Contains(this);

        /// <summary>
        /// Adds a component and, as the engine does, runs its Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method of each component, as the engine delivers OnMouseDown.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (alive)
            {
                foreach (var c in components.ToArray())
                {
                    Call(c, methodName);
                }
            }
        }

        internal static void Call(object target, string methodName)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        private List<(IEnumerator body, float wait)> routines = new List<(IEnumerator, float)>();

        /// <summary>
        /// Runs the routine to its first yield; a WaitForSeconds holds it that long, anything else
        /// until the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0f));
            }
        }

        internal void RunCoroutines(float deltaTime)
        {
            var due = routines;
            routines = new List<(IEnumerator, float)>();
            foreach (var (body, wait) in due)
            {
                if (!gameObject.alive)
                {
                    return;
                }
                // The margin lets frames whose float steps add up to the wait end it.
                if (wait - deltaTime <= 1e-5f)
                {
                    StartCoroutine(body);
                }
                else
                {
                    routines.Add((body, wait - deltaTime));
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>
    /// The host's frame: Start once before a component's first Update, Update on every live
    /// component, then each coroutine whose wait has run out goes on.
    /// </summary>
    public static class Engine
    {
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.alive))
            {
                b.started = true;
                GameObject.Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.gameObject.alive))
            {
                GameObject.Call(b, "Update");
            }
            foreach (var b in behaviours.Where(b => b.gameObject.alive))
            {
                b.RunCoroutines(deltaTime);
            }
        }
    }
}
