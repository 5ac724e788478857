// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), written from what the game's scripts call. StandIn.Host drives it.
// Positions are world positions: moving a parent does not move its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string ownName;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : ownName; }
            set { if (this is Component c) c.gameObject.name = value; else ownName = value; }
        }

        static bool Alive(Object o) { return !(o is null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) g.DestroyTree();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target is Component c ? c.gameObject : target as GameObject;
            if (Alive(g)) g.transform.root.gameObject.kept = true;
        }

        /// <summary>Copies the object, its children and its components' field values; references
        /// inside the copied hierarchy point at the copies.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            foreach (var pair in map)
                if (pair.Key is GameObject g) ((GameObject)pair.Value).selfActive = g.selfActive;
            copy.name = original.name + "(Clone)";
            Host.Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject from, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(from.name) { tag = from.tag };
            copy.selfActive = false;
            map[from] = copy;
            map[from.transform] = copy.transform;
            copy.transform.position = from.transform.position;
            copy.transform.rotation = from.transform.rotation;
            foreach (var c in from.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (var child in from.transform.children)
                CloneTree(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(from);
                    f.SetValue(to, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool selfActive = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Host.roots.Add(this);
        }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (destroyed || selfActive == value) return;
            selfActive = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T found && !c.destroyed) return found;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            c.Refresh();
            return c;
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            selfActive = false;
            Host.Refresh(this);
            transform.parent = null;
            Host.roots.Remove(this);
            MarkDestroyed(this);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) MarkDestroyed(child.gameObject);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, live, wasActive;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

        public T GetComponentInParent<T>() where T : class
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Brings the messages up to date with the object's state: Awake the first time
        /// the object is active, OnEnable / OnDisable as it becomes enabled-and-active or stops
        /// being so, and its coroutines stopped once the object is no longer active.</summary>
        internal void Refresh()
        {
            bool active = !destroyed && owner.activeInHierarchy;
            if (wasActive && !active && this is MonoBehaviour m) Host.StopAll(m);
            wasActive = active;
            if (active && !awoken)
            {
                awoken = true;
                Host.Send(this, "Awake");
                active = !destroyed && owner.activeInHierarchy;
            }
            bool on = active && (!(this is Behaviour b) || b.enabled);
            if (on == live) return;
            live = on;
            Host.Send(this, on ? "OnEnable" : "OnDisable");
        }

        /// <summary>The component's state as the host's show command prints it: its value fields
        /// and properties, with engine references by name.</summary>
        public override string ToString()
        {
            var type = GetType();
            bool engine = type.Assembly == typeof(Component).Assembly;
            var parts = new List<string>();
            for (var t = type; t != typeof(Component); t = t.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var f in t.GetFields(flags).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    Describe(parts, f.Name, f.FieldType, () => f.GetValue(this), engine);
                foreach (var p in t.GetProperties(flags).Where(p => p.GetMethod != null && p.GetMethod.IsPublic && p.GetIndexParameters().Length == 0))
                    Describe(parts, p.Name, p.PropertyType, () => p.GetValue(this), engine);
            }
            return type.Name + (parts.Count > 0 ? " " + string.Join(" ", parts) : "");
        }

        static void Describe(List<string> parts, string name, Type type, Func<object> value, bool engine)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color)) parts.Add(name + "=" + value());
            else if (engine && typeof(Object).IsAssignableFrom(type)) parts.Add(name + "=" + ((value() as Object)?.name ?? "null"));
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Host.StopRoutine(this, routine); }
        /// <summary>By name: the named method of this script, stopped by StopCoroutine with the same
        /// name.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Host.StartRoutine(this, (IEnumerator)method.Invoke(this, null), methodName);
        }
        public void StopCoroutine(string methodName) { Host.StopRoutine(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal Coroutine() { }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else Host.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else if (!destroyed) Host.roots.Add(gameObject);
                Host.Refresh(gameObject);
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public override string ToString() { return "position=" + position; }
    }
}
