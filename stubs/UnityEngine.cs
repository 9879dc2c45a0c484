// Stand-in for the Unity engine: only the members that src/ and the example call. A scene is a
// list of GameObjects; components are called by name, as Unity calls Awake, OnEnable or a message.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void DontDestroyOnLoad(Object target) { }

        public static void Destroy(Object target)
        {
            if (target is GameObject go && GameObject.scene.Remove(go))
                go.SendMessage("OnDisable");
        }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(go => go.name == name);
        }

        public T AddComponent<T>() where T : MonoBehaviour
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake", null);
            if (scene.Contains(this))
                Call(component, "OnEnable", null);
            return component;
        }

        // Calls that method, public or private, on every component that has it, as a button or plugin does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour component in components.ToArray())
                Call(component, methodName, value);
        }

        static void Call(MonoBehaviour component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
    }

    public class HideInInspector : Attribute { }

    public enum TextAnchor { LowerCenter }

    public enum KeyCode { None, Escape }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Input
    {
        // The key that the host holds down during the current frame, and during the one before.
        public static KeyCode heldKey, lastKey;

        public static bool GetKeyDown(KeyCode key) { return key == heldKey && key != lastKey; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static float GetFloat(string key) { return values.TryGetValue(key, out float value) ? value : 0; }

        public static void SetFloat(string key, float value) { values[key] = value; Debug.Log(key + ": " + value); }
    }

    public static class Application
    {
        public static readonly string[] levels = { "Menu" };
        public static string loadedLevelName = levels[0];

        public static void LoadLevel(int index)
        {
            loadedLevelName = levels[index];
            Debug.Log("Loaded scene " + index + ": " + loadedLevelName);
        }
    }
}

namespace UnityEngine.UI { }
