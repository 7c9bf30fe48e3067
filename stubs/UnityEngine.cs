// A plain stand-in for the Unity engine, which cannot be had here: only the members that the game's
// scripts call, and EngineHost, the part a host program uses to run frames. It draws nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool kept;

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        public static void Destroy(Object obj)
        {
            // Marks the object dead at once, so it tests false straight away; Unity destroys it
            // only after the current Update loop.
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Component component in gameObject.components) component.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake here; this stub never calls Awake.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return this as Transform ?? gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// A settable field here; in Unity, Application.internetReachability is a read-only
        /// property.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Settable here; in Unity, Time.deltaTime is read-only.
        /// </summary>
        public static float deltaTime;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == down;
        }
    }

    /// <summary>
    /// What a host does in Unity's place: run frames, press keys, and read the active scene.
    /// </summary>
    public static class EngineHost
    {
        public static string ActiveScene = "";
        static KeyCode nextKey;

        /// <summary>The key is down during the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            nextKey = key;
        }

        /// <summary>
        /// Start once on each live MonoBehaviour not yet started, then Update on each started one,
        /// including those added during the frame.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Input.down = nextKey;
            nextKey = KeyCode.None;
            Call("Start", true);
            Call("Update", false);
            Input.down = KeyCode.None;
            GameObject.all.RemoveAll(gameObject => !gameObject);
        }

        static void Call(string method, bool starting)
        {
            for (int i = 0; i < GameObject.all.Count; i++)
            {
                List<Component> components = GameObject.all[i].components;
                for (int j = 0; j < components.Count; j++)
                {
                    MonoBehaviour behaviour = components[j] as MonoBehaviour;
                    if (!behaviour || behaviour.started == starting) continue;
                    behaviour.started = true;
                    MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (info != null) info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in GameObject.all)
            {
                // Objects go at once and the active scene changes before LoadScene returns; Unity
                // completes the load in the next frame.
                if (!gameObject.kept) Object.Destroy(gameObject);
            }
            EngineHost.ActiveScene = sceneName;
        }
    }
}
