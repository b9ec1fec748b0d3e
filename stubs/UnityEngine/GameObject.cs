// A stand-in for Unity's GameObject, Component and MonoBehaviour: the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object of the current scene: a name, a tag, an active state and its components, a
    /// Transform always among them.
    /// </summary>
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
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
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        /// <summary>
        /// The first object of the current scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.Find(gameObject => gameObject.name == name);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A script. The engine calls its Start, Update, OnTriggerEnter2D and OnApplicationPause by
    /// name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }
}
