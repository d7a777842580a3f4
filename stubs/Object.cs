// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int next_id;
        internal int id = ++next_id;
        internal bool destroyed;
        string _name = "";
        public virtual string name { get { return _name; } set { _name = value; } }

        internal static bool Dead(Object o) { return o is null || o.destroyed; }
        // Unity's test: a destroyed object is false and equals null
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (a is null) return Dead(b);
            if (b is null) return Dead(a);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return (o is null || o is Object) && this == (Object)o; }
        public override int GetHashCode() { return id; }
        /// <summary>
        /// Unity writes the type with its namespace, as in "Cube (UnityEngine.GameObject)". This
        /// stub gives only the bare type name, as in "Cube (GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original) { return Serializer.Instantiate(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Serializer.Instantiate(original, position, rotation);
        }
        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (!(obj is null)) Engine.destroy_queue.Add(new Engine.Doomed { obj = obj, due = Time.time + t }); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null)) go.transform.root.gameObject.keep = true;
        }
        internal Object Copy() { Object o = (Object)MemberwiseClone(); o.id = ++next_id; o.name = name + "(Clone)"; return o; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self_active = true, asset_root, keep;
        readonly Transform _transform;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.go = this;
            components.Add(_transform);
            Engine.objects.Add(this);
        }
        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return self_active; } }
        public bool activeInHierarchy { get { return self_active && (_transform.parent is null || _transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        internal bool is_asset { get { return _transform.root.gameObject.asset_root; } }
        internal bool live { get { return !destroyed && activeInHierarchy && !is_asset; } }

        public void SetActive(bool value)
        {
            if (self_active == value) return;
            bool was = activeInHierarchy;
            self_active = value;
            if (was && !activeInHierarchy) Engine.StopCoroutines(this);
            if (!was && activeInHierarchy) Engine.AwakeTree(this);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = Engine.NewComponent(this, type);
            Serializer.Fill(c, 0);
            if (c is MonoBehaviour && Engine.deferring == 0 && live) Engine.Awake((MonoBehaviour)c);
            return c;
        }

        // active scene objects only; a name containing '/' is a path ("/a/b" from a root)
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.objects)
            {
                if (!go.live || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 2;
                while (i >= 0 && !(t.parent is null) && t.parent.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!name.StartsWith("/") || t.parent is null)) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool active { get { return go.active; } set { go.active = value; } }
        public bool CompareTag(string tag) { return go.tag == tag; }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it calls no OnEnable or OnDisable. In Unity,
        /// enabled is a property that calls them when the value changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal int gui_depth;
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timer { target = this, method = methodName, due = Time.time + time }); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal bool done;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
