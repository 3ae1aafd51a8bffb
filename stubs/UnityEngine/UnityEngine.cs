// A stand-in for the Unity engine, not the engine: only the members that the game's scripts call,
// and what the program that runs them (example/) needs to do the engine's part. Nothing is drawn,
// played, simulated, opened or quit here; each call keeps what was asked for the program to read.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        // Calls the method of that name, private ones included, on each script of this object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.FindAll(c => c is MonoBehaviour))
            {
                MethodInfo method = script.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        // The device's acceleration, set by the program from the player's tilt.
        public static Vector3 acceleration;
        // The key that went down in this frame; the program sets it back to None after the frame.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static bool quitRequested;
        public static string urlToOpen;

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            urlToOpen = url;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        // As in the engine, the load takes effect after the frame that asked for it.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Called by the program after each frame: makes the scene asked for active and returns its
        // name, or null when no load was asked for.
        public static string FinishLoad()
        {
            string loaded = pending;
            if (loaded != null)
            {
                active.name = loaded;
                pending = null;
            }
            return loaded;
        }
    }
}
