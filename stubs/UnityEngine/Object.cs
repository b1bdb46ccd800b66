// Stand-in for the Unity engine (UnityEngine): a plain engine without renderer, physics or sound,
// holding only the members the game's scripts use, with Unity's meaning. This file: the object
// model (Object, GameObject, components, Transform) and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>Unity's null rule: a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o == null); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// This stub gives only the name, while Unity's ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>Clones the whole hierarchy of original with its components; references inside the
        /// clone point into the clone. Each object keeps its own active flag.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            Vector3 shift = position - source.transform.position;
            foreach (var pair in map)
            {
                if (pair.Value is Transform t && t != copy.transform) t.position += shift;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.name = source.name + "(Clone)";
            Runtime.Awaken(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform);
            copy.active = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            if (copy.transform is RectTransform rect) rect.sizeDelta = ((RectTransform)source.transform).sizeDelta;
            for (int i = 1; i < source.components.Count; i++)
            {
                var c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
                c.go = copy;
                copy.components.Add(c);
                map[source.components[i]] = c;
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                CloneTree(child.gameObject, map).transform.SetParentRaw(copy.transform);
            }
            return copy;
        }

        /// <summary>Copies what Unity serializes: the public fields of scripts, every field of engine
        /// components, except [NonSerialized] ones.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private script fields marked [SerializeField] are skipped here, though Unity
                    // serializes them and so copies them into the clone.
                    if (f.IsNotSerialized || (!engine && !f.IsPublic)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, such as an instance of a [Serializable] class, is shared
            // between the original and the clone here, while Unity copies such values.
            return value;
        }

        /// <summary>The first active object holding a T.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Runtime.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T self) return self;
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name) : this(name, false) { }

        /// <summary>Unity's constructor with components; typeof(RectTransform) makes a UI object.</summary>
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform)) AddComponent(t);
            }
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            var t = rect ? new RectTransform() : new Transform();
            t.go = this;
            components.Add(t);
            Runtime.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Runtime.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Runtime.Awaken(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        /// <summary>Depth first over this object and its children, active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Runtime.objects)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Runtime.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                // This stub writes a plain log line, while Unity reports a missing receiver as an
                // error.
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>Calls the method on every component of this object and of each of its parents.</summary>
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                received |= Runtime.Send(t.gameObject, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        /// <summary>
        /// This is a plain field, so setting it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && !destroyed && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method of that name (any access level, inherited too) after time seconds.</summary>
        public void Invoke(string methodName, float time) { Runtime.AddInvoke(this, methodName, time); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }
    }

    /// <summary>World pose only: setting parent keeps the world pose, and a child does not follow its
    /// parent's later moves.</summary>
    public class Transform : Component
    {
        [NonSerialized] Transform _parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                SetParentRaw(value);
                Runtime.Awaken(go);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = value;
            if (value != null) value.children.Add(this);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class HideInInspector : Attribute { }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class ContextMenu : Attribute
    {
        /// <summary>
        /// The menu name is discarded, while Unity's ContextMenu uses it to add an item to the
        /// inspector's context menu.
        /// </summary>
        public ContextMenu(string itemName) { }
    }
}
