// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour): nothing is drawn, the lifecycle is real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every GameObject in Engine's shared registry and leaves the lifecycle calls to Engine:
    /// a destroyed flag makes == and the bool conversion treat an object as null, Destroy only
    /// queues it, and activation changes or AddComponent on an active object hand components to
    /// Engine to wake and enable. Instantiate builds an inactive copy of the hierarchy, maps each
    /// original object to its copy, and rewrites serialized fields through that map. It activates
    /// the copy only after that, so its scripts wake with their state in place.
    /// </summary>
    public class Object
    {
        private static int nextInstanceID = 1;
        private readonly int instanceID = nextInstanceID++;
        private string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get { return this.objectName; }
            set { this.objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public int GetInstanceID()
        {
            return this.instanceID;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && this.destroyed;
        }

        public override int GetHashCode()
        {
            return this.instanceID;
        }

        public override string ToString()
        {
            return this.name + " (" + this.GetType().FullName + ")";
        }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.destroyQueue.Add(obj);
            }
        }

        /// <summary>Destroyed t seconds from now.</summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.After(t, () => Destroy(obj));
        }

        /// <summary>
        /// Copies the original's whole GameObject: serialized fields are copied, references to objects inside the
        /// copied hierarchy point into the copy, then the copy wakes up (Awake, OnEnable) as a new scene object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, t => { });
        }

        /// <summary>Under parent, at the original's local position, rotation and scale.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, t => { });
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Instantiate(original, parent, t =>
            {
                t.position = position;
                t.rotation = rotation;
            });
        }

        /// <summary>The copy is placed under its parent before it wakes, as in Unity.</summary>
        private static T Instantiate<T>(T original, Transform parent, Action<Transform> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source.transform, null, copies).gameObject;
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            place(copy.transform);
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => IsSerialized(f, t)))
                    {
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
                    }
                }
            }
            copy.SetActive(source.activeSelf);
            return (T)copies[original];
        }

        private static Transform CopyHierarchy(Transform source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.SetActive(parent != null && source.gameObject.activeSelf);
            Transform transform = source is RectTransform ? copy.AddComponent<RectTransform>() : copy.transform;
            transform.SetParent(parent, false);
            transform.localPosition = source.localPosition;
            transform.localRotation = source.localRotation;
            transform.localScale = source.localScale;
            copies[source.gameObject] = copy;
            copies[source] = transform;
            foreach (Component component in source.gameObject.LiveComponents.Where(c => !(c is Transform)))
            {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in source)
            {
                CopyHierarchy(child, transform, copies);
            }
            return transform;
        }

        /// <summary>As Unity: the engine's own components keep all their state; a script its public and [SerializeField] fields.</summary>
        private static bool IsSerialized(FieldInfo field, Type declaringType)
        {
            return declaringType.Assembly == typeof(Object).Assembly
                || (field.IsPublic && !field.IsNotSerialized) || field.GetCustomAttribute<SerializeField>() != null;
        }

        private static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy))
            {
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList remapped = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    remapped.Add(Remap(item, copies));
                }
                return remapped;
            }
            // Anything else, including arrays and instances of serializable classes, is shared by
            // reference with the original, whereas Unity serializes such values into fresh copies
            // and points their object references into the clone.
            return value;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Any object's root is marked here, whereas Unity applies DontDestroyOnLoad only to
            // root GameObjects and warns when given a child.
            go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.gameObjects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.LiveComponents.OfType<T>()).ToArray();
        }

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object
        {
            return includeInactive ? Engine.gameObjects.Where(go => !go.destroyed).Select(go => go.GetComponent<T>()).FirstOrDefault(found => found != null) : FindObjectOfType<T>();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.gameObjects.ToArray())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    T found = go.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        private bool activeSelfValue = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            this.components.Add(new Transform { gameObject = this });
            Engine.gameObjects.Add(this);
        }

        public Transform transform => (Transform)this.components[0];

        public GameObject gameObject => this;

        public bool activeSelf => this.activeSelfValue;

        /// <summary>
        /// Any int is stored here, whereas Unity rejects layers outside 0..31 with an error.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted here, whereas Unity throws when the tag is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeInHierarchy => this.activeSelfValue && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == this.activeSelfValue)
            {
                return;
            }
            bool wasActive = this.activeInHierarchy;
            this.activeSelfValue = value;
            if (wasActive != this.activeInHierarchy)
            {
                Engine.HierarchyActivated(this, value);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                return this.transform as RectTransform ?? RectTransform.Replace(this);
            }
            if (Engine.NeedsRectTransform(type) && !(this.transform is RectTransform))
            {
                RectTransform.Replace(this);
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            this.components.Add(component);
            if (this.activeInHierarchy)
            {
                Engine.Awaken(component);
                Engine.Enable(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)this.components.FirstOrDefault(c => c is T && !c.destroyed);
        }

        public T[] GetComponents<T>()
        {
            return this.components.OfType<T>().ToArray();
        }

        /// <summary>The first on this object or, depth first, on an active child.</summary>
        public T GetComponentInChildren<T>()
        {
            return this.GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>Those on this object and, depth first, on its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            return this.transform.SelfAndDescendants().Where(t => t == this.transform || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents<T>()).Where(c => !((Component)(object)c).destroyed).ToArray();
        }

        /// <summary>The first on this object or on a parent.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = this.transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        internal IEnumerable<Component> LiveComponents => this.components.Where(c => !c.destroyed).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        public override string name
        {
            get { return this.gameObject.name; }
            set { this.gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return this.gameObject.GetComponentInChildren<T>();
        }

        /// <summary>With includeInactive, inactive children count too.</summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return includeInactive ? this.transform.SelfAndDescendants().SelectMany(t => t.gameObject.GetComponents<T>()).FirstOrDefault() : this.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return this.gameObject.GetComponentsInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return this.gameObject.GetComponentInParent<T>();
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = this.gameObject.GetComponent<T>();
            return component != null;
        }
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool isActiveAndEnabled => this.enabled && this.gameObject.activeInHierarchy;

        public bool enabled
        {
            get { return this.enabledValue; }
            set
            {
                if (value == this.enabledValue)
                {
                    return;
                }
                if (this.gameObject.activeInHierarchy && !value)
                {
                    Engine.Disable(this);
                }
                this.enabledValue = value;
                if (this.gameObject.activeInHierarchy && value)
                {
                    Engine.Enable(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        /// <summary>The routine is the method of that name taking the value.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return this.StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return this.StartCoroutine((IEnumerator)method.Invoke(this, new[] { value }));
        }

        public void StopAllCoroutines()
        {
            Engine.coroutines.ForEach(c => c.done |= c.owner == this);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order)
        {
            this.order = order;
        }

        public int order { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The tooltip text is dropped here, whereas Unity keeps it in the attribute's tooltip
        /// field.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
