// A stand-in for the Unity engine, not the engine: objects, components and the transform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        public string name;

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position);

        /// Copies the original's whole object with its children; public fields that point inside it
        /// point at the copy, the others (prefabs, clips) are kept. Only identity rotations exist here.
        static T Clone<T>(T original, Vector3? position) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(root, map);
            copy.name = root.name + "(Clone)";
            copy.transform.position = position ?? root.transform.position;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(pair.Key);
                        if (v is Object o && map.TryGetValue(o, out var inCopy)) v = inCopy;
                        else if (v is Material m) v = new Material { color = m.color };
                        f.SetValue(pair.Value, v);
                    }
            var scripts = new List<MonoBehaviour>();
            copy.transform.GetComponentsInChildren(true, scripts);
            foreach (var s in scripts) Engine.Call(s, "Awake");
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name) { tag = g.tag, active = g.active };
            map[g] = n;
            map[g.transform] = n.transform;
            n.transform.localPosition = g.transform.localPosition;
            n.transform.localScale = g.transform.localScale;
            n.transform.angle = g.transform.angle;
            foreach (var c in g.components.Where(c => !(c is Transform)))
                map[c] = n.Attach((Component)System.Activator.CreateInstance(c.GetType()));
            foreach (var child in g.transform.children)
            {
                var t = CopyTree(child.gameObject, map).transform;
                t.parentTransform = n.transform;
                n.transform.children.Add(t);
            }
            return n;
        }

        /// Carried out at the end of the frame.
        public static void Destroy(Object obj) => Engine.pendingDestroys.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        /// For the host: an object kept out of the scene, that only Instantiate copies into it.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        internal bool isPrefab => transform.parent == null ? prefab : transform.parent.gameObject.isPrefab;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            if (c is MonoBehaviour m && !isPrefab) Engine.Call(m, "Awake");
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// Active objects only, this one first.
        public T GetComponentInChildren<T>() where T : Component
        {
            var found = new List<T>();
            GetComponentsInChildren(false, found);
            return found.FirstOrDefault();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) where T : Component
        {
            if (!includeInactive && !gameObject.activeInHierarchy) return;
            result.AddRange(gameObject.components.OfType<T>());
            foreach (var child in transform.children) child.GetComponentsInChildren(includeInactive, result);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var c = new Engine.Coroutine { owner = this, routine = routine };
            if (c.Step()) Engine.coroutines.Add(c);
        }
    }

    public class ScriptableObject : Object { }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// Position is the world position; localPosition is relative to the parent's position. The z
    /// rotation and the scale are the object's own: a parent's are not composed.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal float angle;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// Setting it keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        public Vector3 up => Turn(new Vector3(0, 1, 0), angle);

        public void Rotate(float x, float y, float z) => angle += z;

        public void Translate(float x, float y, float z) => position += Turn(new Vector3(x, y, z), angle);

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var d = Turn(point - position, -angle);
            return new Vector3(d.x / localScale.x, d.y / localScale.y, d.z);
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float c = Mathf.Cos(degrees * Mathf.Deg2Rad), s = Mathf.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }
}
