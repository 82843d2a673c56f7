// Stand-in for the Unity engine: not the engine, only the members that the game's scripts and its
// host call. Objects live in Engine's list; a scene load, Destroy and the frame loop are in Engine.cs.
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Removes a GameObject now, or once t seconds of frame time have passed.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Destroy((GameObject)obj, t);
        }

        /// <summary>Keeps the GameObject through the next scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;

        public string tag { get; set; }
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.fresh.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named method, if it has one, on every component of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Call(component, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Children are not modelled here, so this looks on the object itself.</summary>
        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 localEulerAngles { get; set; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles = new Vector3(localEulerAngles.x + xAngle, localEulerAngles.y + yAngle, localEulerAngles.z + zAngle);
        }
    }

    public class Collider : Behaviour
    {
    }

    /// <summary>Plays no sound: it only records that it was asked to.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    /// <summary>A blank picture: only its name.</summary>
    public class Sprite : Object
    {
    }
}
