// Stand-in for the Unity engine: the scene's objects and components, with only the members that the
// scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Each object keeps its own name here. A component's name is therefore null unless set,
        /// unlike Unity, where a component's name is its GameObject's name.
        /// </summary>
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class GameObject : Object
    {
        /// <summary>The loaded scene's objects, in the order they were made.</summary>
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent here, unlike Unity, which calls them during
            // AddComponent.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public static class Resources
    {
        /// <summary>Every loaded object of that type, inactive ones too, in an array of that type.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            Object[] found = GameObject.all.SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
            Array typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
