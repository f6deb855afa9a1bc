// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// ScriptableObject). Not the engine: it keeps the objects and calls the scripts' messages the way
// Unity does, through the loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each new GameObject in Engine.objects and answers lookups from Engine.Live(),
    /// filtering by activeInHierarchy. That flag walks up the parents to a root whose inScene flag
    /// decides. Activation changes and component adds go through Engine, so the scripts' messages
    /// follow them.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            // On a component the setter stores a name that the getter never reads, so renaming a
            // component changes nothing here, unlike Unity, where it renames its GameObject.
            set { objectName = value; }
        }

        // A destroyed object tests false and equals null, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            go.Root.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject copy = Engine.Copy(Engine.GameObjectOf(original), parent, out var map);
            Engine.Activate(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(Engine.GameObjectOf(original), null, out var map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Activate(copy);
            return (T)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Live().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).Where(c => c).ToArray();
    }

    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        internal bool keepOnLoad;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObjectRef = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentRef == null ? inScene : transform.parentRef.gameObject.activeInHierarchy);

        internal GameObject Root => transform.parentRef == null ? this : transform.parentRef.gameObject.Root;

        /// <summary>
        /// A tag that is not defined simply compares false here, while Unity reports an error for
        /// it.
        /// </summary>
        public bool CompareTag(string value) => tag == value;

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.HierarchyChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (components.All(c => !need.type.IsInstanceOfType(c))) AddComponent(need.type);
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObjectRef = this;
            Engine.SerializedDefaults(component);
            if (component.usesRect && !(transform is RectTransform)) transform = transform.ToRect();
            components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy) Engine.Activate(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<GameObject> SelfAndChildren(bool activeOnly)
        {
            if (activeOnly && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                foreach (GameObject g in child.gameObject.SelfAndChildren(activeOnly)) yield return g;
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        internal virtual bool usesRect => false;

        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef.transform;
        public string tag => gameObjectRef.tag;

        public bool CompareTag(string value) => gameObjectRef.tag == value;

        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            gameObjectRef.SelfAndChildren(true).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentRef)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        // Called each frame for an enabled component on an active object: the stand-ins that move
        // on their own (the navigation agents) use it.
        internal virtual void Tick()
        {
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
                {
                    Engine.SetEnabledState(mb, value);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        /// <summary>
        /// The StartCoroutine overloads return nothing here, unlike Unity, which returns a
        /// Coroutine handle that can be stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName, object value) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, value));

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }
}
