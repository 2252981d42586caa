// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Objects, components, the hierarchy, messages and Instantiate work as
// the game relies on; nothing is rendered. The frame loop that drives them is Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed flag, set when Host kills an object, makes it count as null, and the running
    /// scene is the trees hanging from Host.roots.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
                return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Host.Destroy(obj); }
        /// <summary>
        /// Empty here: Unity keeps the target alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            if (go != null)
                return go.Copy();
            // A component is copied alone, still on its own GameObject; Unity would clone that
            // whole GameObject and return the copy's component.
            Object clone = (Object)original.MemberwiseClone();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object FindObjectOfType(Type type)
        {
            return Host.Scene(true).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        // Made while Host.loading: part of a prefab, or of the scene before Host.Load starts it.
        internal bool asset;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            asset = Host.loading;
            transform = new Transform();
            Attach(transform);
            if (!asset)
                Host.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // No OnEnable or OnDisable is sent here, nor when a Behaviour's enabled changes,
            // unlike Unity.
            active = value;
            if (!was && activeInHierarchy)
                Host.Awaken(this);
            else if (was && !value)
                Host.StopCoroutines();
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null)
                    AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (!asset && activeInHierarchy)
                Host.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>
        /// Calls the named method, public or not, on every script of this object, with the value
        /// when the method takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method no component has is skipped silently, while Unity's default RequireReceiver
            // option logs an error.
            foreach (Component c in components.ToArray())
                Host.Send(c, methodName, value);
        }

        /// <summary>
        /// SendMessage on this object and its active children, depth first.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null)
        {
            foreach (GameObject go in Host.Tree(this, true))
                go.SendMessage(methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return Host.Scene(true).Where(go => go.tag == tag).ToArray();
        }

        // Instantiate: copies the hierarchy and the components' serialized fields (public ones and
        // those marked SerializeField); references into the copied hierarchy point at the copies.
        internal GameObject Copy()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Duplicate(this, null, map);
            copy.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            if (!copy.asset && copy.activeInHierarchy)
                Host.Awaken(copy);
            return copy;
        }

        static GameObject Duplicate(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.active = source.active;
            go.transform.parent = parent;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform)
                Duplicate(child.gameObject, go.transform, map);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            // Other references, such as an instance of a serializable class, stay shared with the
            // original, while Unity's Instantiate gives the copy its own.
            return value;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakened;
        internal bool started;

        public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Host.roots.Remove(go);
                // Local position, rotation and scale are kept, so the world position moves;
                // Unity's parent setter keeps the world position.
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else if (!go.asset)
                    Host.roots.Add(go);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public sealed class Coroutine { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
