// Stand-in for the Unity engine: scene loads, frames and Destroy, plus Application and Time.
// Engine itself is the host's side (the scene list and its builders, stepping a frame), not Unity's API.
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> fresh = new List<Component>();
        static readonly Dictionary<GameObject, float> timed = new Dictionary<GameObject, float>();
        static string[] scenes;
        static Action<string> build;

        /// <summary>The live objects in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>A new run: no objects, and the build's scene list with the builder of each scene.</summary>
        public static void Start(string[] sceneList, Action<string> builder)
        {
            objects.Clear();
            fresh.Clear();
            timed.Clear();
            scenes = sceneList;
            build = builder;
        }

        internal static void Load(string scene)
        {
            foreach (GameObject o in objects.Where(o => !o.kept).ToList())
            {
                Destroy(o, 0);
            }
            Application.loadedLevel = Array.IndexOf(scenes, scene);
            build(scene);
            List<Component> created = fresh.ToList();
            fresh.Clear();
            foreach (Component component in created.Where(c => !c.gameObject.destroyed))
            {
                Call(component, "Awake");
            }
        }

        /// <summary>One frame of the given length: Start once before a component's first Update, then Update.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            List<MonoBehaviour> live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started && !b.gameObject.destroyed))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => b.enabled && !b.gameObject.destroyed))
            {
                Call(behaviour, "Update");
            }
            foreach (GameObject o in timed.Keys.ToList())
            {
                if ((timed[o] -= seconds) <= 0)
                {
                    Destroy(o, 0);
                }
            }
        }

        internal static void Destroy(GameObject o, float t)
        {
            if (t > 0)
            {
                timed[o] = t;
                return;
            }
            o.destroyed = true;
            objects.Remove(o);
            timed.Remove(o);
        }

        internal static void Call(Component component, string method, params object[] args)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null && info.GetParameters().Length == args.Length)
            {
                info.Invoke(component, args);
            }
        }
    }

    public static class Application
    {
        /// <summary>Where the saved game is kept; the host sets it.</summary>
        public static string persistentDataPath { get; set; }
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.Load(name);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
