// Stand-in for the Unity engine's UnityEngine namespace: objects, components, transforms and the
// engine's static services, with only the members that the game calls. Nothing is drawn and no clock
// runs: coroutines run through at once and sound is silent. Transforms keep their parents and children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object with its children and components, points every reference inside the copy
        /// at the copy, and puts the copy under parent.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (Object c in copies.Values)
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            copy.transform.SetParent(parent);
            // The prefab's root sits at its parent's origin.
            copy.transform.position = parent.position;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject go = new GameObject { name = original.name, activeSelf = original.activeSelf };
            copies[original] = go;
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                go.components.Add(clone);
                copies[c] = clone;
            }
            go.transform.parent = null;
            go.transform.children = new List<Transform>();
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(go.transform);
            }
            return go;
        }

        /// <summary>Takes the object out of its parent.</summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.transform.SetParent(null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; internal set; } = true;

        internal GameObject() { }

        /// <summary>Of the component types, only RectTransform is taken: it replaces the Transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(Array.IndexOf(components, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform());
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }

        public Vector3 position { get; set; }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal)
            {
                sizeDelta.x = size;
            }
            else
            {
                sizeDelta.y = size;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine through at once: no frame passes and a wait does not block.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner)
                {
                    StartCoroutine(inner);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    /// <summary>The camera made last is the main one.</summary>
    public class Camera : Component
    {
        public static Camera main { get; private set; }

        public Camera()
        {
            main = this;
        }
    }

    /// <summary>Silent.</summary>
    public class AudioSource : Component
    {
        public float volume = 1;

        public void Play() { }

        public void Stop() { }

        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;

        public static void SetString(string key, string value) => prefs[key] = value;

        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";

        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static void DeleteAll() => prefs.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to, but not including, max; min when max is not above it.</summary>
        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
    }

    public static class Resources
    {
        /// <summary>The assets by path; the player fills it, as Unity's build holds them.</summary>
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}
