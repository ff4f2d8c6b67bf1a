// Stand-in for the Unity engine's object model (GameObject, Component, MonoBehaviour, Transform,
// ScriptableObject): a plain replacement so that the game's scripts run without the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unity copies the whole object with its children, its components' field values and the
        /// given rotation. Here the copy gets fresh components of the same types, no children and
        /// only the position, and the rotation is ignored.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.AddComponent(c.GetType());
            copy.transform.position = position;
            return copy;
        }
    }

    public class ScriptableObject : Object { }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool shownByCode;
        bool active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            if (inScene) scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (value) shownByCode = true;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) BlankScene.Fill(mb);
            Engine.Added(c);
            return c;
        }

        internal T Find<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        /// <summary>The scene would have held the component: a missing one is added blank.</summary>
        public T GetComponent<T>() where T : Component { return Find<T>() ?? AddComponent<T>(); }

        /// <summary>
        /// Unity skips inactive objects and returns null when nothing is found. Here inactive
        /// children are searched too, and a missing component is added blank to this object.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = Find<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.FindInChildren<T>();
                if (found != null) return found;
            }
            return AddComponent<T>();
        }

        T FindInChildren<T>() where T : Component
        {
            T found = Find<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.FindInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
    }
}
