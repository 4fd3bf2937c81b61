// Stand-in for the Unity engine (not the engine itself): objects, game objects, components and
// transforms, with only the members that the scripts call. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// FindObjectsOfType collects only components, so asking for typeof(GameObject) gives an empty
    /// array here, while Unity returns the active game objects.
    /// </summary>
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        internal virtual bool dead { get { return destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.dead; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && dead; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Copies a game object's whole hierarchy into the scene (or, for a component, its object's).</summary>
        public static Object Instantiate(Object original) { return Engine.Clone(original); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Clone(original);
            Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static Object FindObjectOfType(Type type)
        {
            Array found = FindObjectsOfType(type);
            return found.Length > 0 ? (Object)found.GetValue(0) : null;
        }

        /// <summary>Active objects of the loaded scene; the array has the asked element type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool active { get { return _active; } set { _active = value; } }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) list.Add((T)c);
            return list.ToArray();
        }

        /// <summary>
        /// Components on inactive descendants are included here, while Unity's
        /// GetComponentsInChildren without its includeInactive argument leaves them out.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> list = new List<T>(GetComponents<T>());
            foreach (Transform child in transform) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (c is MonoBehaviour) Engine.Awake((MonoBehaviour)(object)c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>Calls the method on every script of this object; no receiver is no error.</summary>
        public void SendMessage(string methodName)
        {
            // Unity's SendMessage by default requires a receiver and logs an error when no script
            // has the method; here a missing receiver passes silently.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Engine.Send((MonoBehaviour)c, methodName);
        }

        /// <summary>An active object of the loaded scene with that name.</summary>
        public static GameObject Find(string name)
        {
            // Names are compared whole here, while Unity reads a name that contains '/' as a path
            // through the hierarchy.
            foreach (GameObject go in Engine.ActiveObjects())
                if (go.name == name) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool dead { get { return destroyed || gameObject.destroyed; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.collider; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

        /// <summary>Called on a copy made by Instantiate once its fields are set.</summary>
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Base of scripts; the engine sends them Awake, Start, Update, FixedUpdate and OnTriggerEnter.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>Position, rotation and scale relative to the parent; setting the parent keeps the local values.</summary>
    public sealed class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Here a new parent leaves localPosition, localRotation and localScale unchanged, so the
        /// world pose moves with the parent; Unity's parent setter keeps the world position,
        /// rotation and scale instead.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        internal Transform root { get { return _parent == null ? this : _parent.root; } }

        internal Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 p = _parent.rotation.Inverse() * (value - _parent.position);
                Vector3 s = _parent.lossyScale;
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : _parent.rotation.Inverse() * value; }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        /// <summary>Turns by Euler degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
