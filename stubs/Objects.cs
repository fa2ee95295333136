// Stand-in for the Unity engine's object model (UnityEngine): game objects, components and
// Instantiate/Destroy, run by the frame loop in Engine.cs. Not Unity; only what the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            var clone = go.Clone(null, map);
            foreach (var p in map)
                if (p.Key is Component from && !(from is Transform)) ((Component)p.Value).CopyFields(from, map);
            if (clone.activeInHierarchy) clone.Awaken();
            return (T)map[original];
        }

        /// <summary>
        /// The inner Instantiate runs Awake before the position and rotation are set here, unlike
        /// Unity, which places the clone before its Awake runs.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            var t = (clone as GameObject ?? (clone as Component).gameObject).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();

        /// <summary>
        /// Destroy on a component removes its whole game object in this stub, unlike Unity, which
        /// removes only that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroys.Add(obj as GameObject ?? (obj as Component).gameObject);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, destroyed;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(transform = new Transform());
            Engine.objects.Add(this);
        }

        /// <summary>A prefab: an asset the frame loop does not run; children made with it follow.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy) Engine.StopCoroutines(this);
            if (!was && activeInHierarchy) Awaken();
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (activeInHierarchy && !Engine.building) Engine.Awake(c);
            return c;
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        // Self first, then active children, as Unity's default.
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        internal void Awaken()
        {
            foreach (var o in Tree().Where(o => o.activeInHierarchy).ToList())
                foreach (var c in o.components.ToList()) Engine.Awake(c);
        }

        internal GameObject Clone(Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.position = transform.position;
            go.transform.rotation = transform.rotation;
            go.transform.localScale = transform.localScale;
            go.transform.parent = parent;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Clone(go.transform, map);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        // Self first, then active children, as Unity's default.
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T c) return c;
            return default;
        }

        // Copies what Unity serializes: public and [SerializeField] fields, with references into
        // the cloned hierarchy pointed at their copies.
        internal void CopyFields(Component from, Dictionary<object, object> map)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var v = f.GetValue(from);
                    f.SetValue(this, v != null && map.TryGetValue(v, out var m) ? m : v);
                }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because " + gameObject.name + " is inactive");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Transform : Component
    {
        Vector3 pos;
        Transform par;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Rotation and scale are plain fields here, so changing them leaves children untouched,
        /// unlike Unity, where children turn and scale with their parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Children follow their parent's moves (world positions are stored).
        public Vector3 position
        {
            get => pos;
            set { var d = value - pos; pos = value; foreach (var c in children) c.position += d; }
        }

        public Transform parent
        {
            get => par;
            set
            {
                par?.children.Remove(this);
                par = value;
                par?.children.Add(this);
                if (value != null && value.gameObject.asset) gameObject.asset = true;
            }
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 up => rotation * Vector3.up;
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 e) => Rotate(e.x, e.y, e.z);
    }
}
