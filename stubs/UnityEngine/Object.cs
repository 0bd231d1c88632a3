// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// Plain stand-in written from the game's callers: no renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every object and behaviour in the host's lists so the frame loop can run them, and
    /// marks destroyed objects with a flag that makes them read as false. Instantiate rebuilds the
    /// tree component by component, then copies the saved fields, pointing any reference into the
    /// original at the matching clone.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Host.destroyQueue.Add(obj);
        }

        /// <summary>Clones a GameObject with its children and components, as Unity does.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(original, map, pairs);
            clone.name = original.name + "(Clone)";
            Func<object, object> remap = v => Remap(v, map);
            foreach (var pair in pairs) pair.Value.CopyFrom(pair.Key, remap);
            return clone;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name);
            go.tag = src.tag;
            map[src] = go;
            foreach (Component c in src.components)
            {
                Component d = c is Transform ? go.transform : go.AddComponent(c.GetType());
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, map, pairs).transform.SetParent(go.transform);
            go.active = src.active;
            return go;
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            if (v is Array arr)
            {
                Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (v is Delegate d && d.Target != null && map.TryGetValue(d.Target, out object target))
                return Delegate.CreateDelegate(d.GetType(), target, d.Method);
            return v;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool persistent;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, unlike Unity, where a new GameObject has a plain
            // Transform.
            transform = (Transform)AddComponent(typeof(RectTransform));
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is Behaviour b) Host.behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name && !o.destroyed && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<Type, List<FieldInfo>> savedFields = new Dictionary<Type, List<FieldInfo>>();

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Copies what Unity saves of a component: a script's public fields. The engine's own
        /// components add their settings.
        /// </summary>
        internal virtual void CopyFrom(Component src, Func<object, object> remap)
        {
            foreach (FieldInfo f in SavedFields(GetType()))
                f.SetValue(this, remap(f.GetValue(src)));
        }

        static List<FieldInfo> SavedFields(Type type)
        {
            if (savedFields.TryGetValue(type, out var fields)) return fields;
            fields = new List<FieldInfo>();
            // Only public fields that are not readonly, on types outside this assembly, are
            // copied. Unity also copies private fields marked SerializeField and skips public
            // fields marked NonSerialized.
            for (Type t = type; t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) fields.Add(f);
            savedFields[type] = fields;
            return fields;
        }
    }

    public class Behaviour : Component
    {
        internal bool started;
        public bool enabled { get; set; } = true;

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            enabled = ((Behaviour)src).enabled;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal AsyncOperation waitFor;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs to the first yield at once; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (Host.Step(co)) Host.coroutines.Add(co);
            return co;
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, dueFrame = Host.frameCount + Host.Frames(time) });
        }

        public bool IsInvoking(string methodName)
        {
            return Host.invokes.Exists(i => i.owner == this && i.method == methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
        }

        /// <summary>Keeps the local position and scale.</summary>
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead.
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        /// <summary>World position: the parent's world position plus its scale times the local one.</summary>
        public Vector3 position
        {
            get
            {
                // Rotation plays no part here, unlike Unity, where the parent's rotation also
                // turns the local position.
                if (parentTransform == null) return localPosition;
                return parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 d = value - parentTransform.position;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            var t = (Transform)src;
            localPosition = t.localPosition;
            localScale = t.localScale;
            localEulerAngles = t.localEulerAngles;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            sizeDelta = ((RectTransform)src).sizeDelta;
        }
    }
}
