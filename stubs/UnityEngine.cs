// Plain stand-in for the Unity engine, which does not run on these machines and is not rebuilt:
// only what the scripts in src/ call, plus the few calls that a program playing the engine's part
// needs to set them going (SendMessage for Awake, Start and Update; PlayerPrefs.DeleteAll).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public static implicit operator bool(Object exists)
        {
            return exists is not null;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> list_components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            list_components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return list_components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method, public or not, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in list_components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                method?.Invoke(component, null);
            }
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
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the coroutine through at once, without waiting on what it yields.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;
    }

    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static bool Approximately(float a, float b)
        {
            return Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
        }

        /// <summary>
        /// Goes from 0 up to length and back down as t grows, repeating every 2 * length.
        /// </summary>
        public static float PingPong(float t, float length)
        {
            float cycle = t - MathF.Floor(t / (2 * length)) * 2 * length;
            return length - Math.Abs(cycle - length);
        }

        /// <summary>
        /// Eases from from to to as t goes from 0 to 1, with zero slope at both ends.
        /// </summary>
        public static float SmoothStep(float from, float to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            t = t * t * (3f - 2f * t);
            return from + (to - from) * t;
        }
    }

    /// <summary>
    /// Whoever plays the engine advances time and reads the time scale.
    /// </summary>
    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> dict_ints = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return dict_ints.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return dict_ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            dict_ints[key] = value;
        }

        public static void DeleteAll()
        {
            dict_ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic { }

    public class Image : Graphic { }

    public class Outline : Behaviour
    {
        public Color effectColor;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> list_listeners = new List<Action>();

            public void AddListener(Action call)
            {
                list_listeners.Add(call);
            }

            public void RemoveAllListeners()
            {
                list_listeners.Clear();
            }

            /// <summary>
            /// Calls the listeners attached when the click began, so one may rewire the event.
            /// </summary>
            public void Invoke()
            {
                foreach (Action call in list_listeners.ToArray())
                {
                    call();
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
