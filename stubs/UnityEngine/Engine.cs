// Stand-in for the Unity engine (not the engine itself): the engine's own loop, which the host
// (example/) and the tests drive. Scenes are builders registered by name; a frame runs Awake/Start,
// fixed steps, Update, animations, trigger entry, deferred destroys and a pending scene load.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static double time, fixedTime;
        internal static float deltaTime;
        internal static bool inFixedStep;
        internal static string pendingScene;

        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();
        static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static bool building;

        /// <summary>Set once a script has called Application.Quit.</summary>
        public static bool quitCalled;
        /// <summary>How often Handheld.Vibrate was called.</summary>
        public static int vibrations;

        class Finger { public Vector2 position; public bool began, moved, lifted; }

        /// <summary>A fresh engine: no scene or builder, time 0, scale 1, no fingers; PlayerPrefs kept in that file (null: in memory).</summary>
        public static void Reset(string playerPrefsFile)
        {
            DestroyAll();
            scenes.Clear();
            fingers.Clear();
            keysNext.Clear();
            time = fixedTime = 0;
            deltaTime = 0;
            Time.timeScale = 1f;
            pendingScene = null;
            quitCalled = false;
            vibrations = 0;
            Application.loadedLevelName = null;
            PlayerPrefs.Open(playerPrefsFile);
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Destroys the old scene, builds the new one, then runs its Awake and Start.</summary>
        public static void LoadScene(string name)
        {
            DestroyAll();
            Application.loadedLevelName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (MonoBehaviour script in pendingAwake.ToArray())
                if (InScene(script.gameObject)) Send(script, "Awake");
            pendingAwake.Clear();
            StartPass();
        }

        /// <summary>Takes the object and its children out of the scene: a prefab gets no messages and no Find sees it.</summary>
        public static void MakePrefab(GameObject root) { root.prefab = true; }

        public static void FingerDown(int fingerId, Vector2 position) { fingers[fingerId] = new Finger { position = position, began = true }; }
        public static void FingerMove(int fingerId, Vector2 position) { fingers[fingerId].position = position; fingers[fingerId].moved = true; }
        public static void FingerUp(int fingerId) { fingers[fingerId].lifted = true; }
        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        /// <summary>One frame of the given length in seconds (scaled by Time.timeScale).</summary>
        public static void RunFrame(float seconds)
        {
            deltaTime = seconds * Time.timeScale;
            time += deltaTime;
            TakeInput();
            StartPass();

            // Runs every fixed step that fits, however long the frame was, while Unity caps one
            // frame's catch-up at Time.maximumDeltaTime.
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixedStep = true;
                try { SendAll("FixedUpdate"); }
                finally { inFixedStep = false; }
            }
            // No LateUpdate is sent after Update, unlike Unity.
            SendAll("Update");

            foreach (GameObject go in ActiveObjects())
            {
                Animation animation = go.animation;
                if (animation != null && animation.enabled) animation.Advance(deltaTime);
            }
            Triggers();

            foreach (KeyValuePair<Object, double> d in pendingDestroy.ToArray())
                if (d.Value <= time + 1e-6)
                {
                    pendingDestroy.Remove(d);
                    DestroyNow(d.Key);
                }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static void TakeInput()
        {
            touches.Clear();
            keysDown.Clear();
            keysDown.UnionWith(keysNext);
            keysNext.Clear();
            foreach (KeyValuePair<int, Finger> f in new List<KeyValuePair<int, Finger>>(fingers))
            {
                Finger finger = f.Value;
                TouchPhase phase = finger.began ? TouchPhase.Began : finger.lifted ? TouchPhase.Ended
                    : finger.moved ? TouchPhase.Moved : TouchPhase.Stationary;
                touches.Add(new Touch { fingerId = f.Key, position = finger.position, phase = phase });
                if (phase == TouchPhase.Ended) fingers.Remove(f.Key);
                finger.began = finger.moved = false;
            }
        }

        internal static bool InScene(GameObject go) { return !go.destroyed && !go.transform.root.gameObject.prefab; }

        internal static List<GameObject> ActiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in objects)
                if (go.active && InScene(go)) list.Add(go);
            return list;
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in ActiveObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
            return list;
        }

        /// <summary>Start for every script that has not had it; scripts made meanwhile get theirs in the same pass.</summary>
        static void StartPass()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour script in Scripts())
                    if (!script.started && !script.dead)
                    {
                        script.started = true;
                        Send(script, "Start");
                        again = true;
                    }
            }
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started && !script.dead && script.enabled && script.gameObject.active) Send(script, message);
        }

        internal static void Awake(MonoBehaviour script)
        {
            // Awake goes out whether or not the object is active, while Unity holds Awake back for
            // an inactive object until it is activated.
            if (building) pendingAwake.Add(script);
            else if (InScene(script.gameObject)) Send(script, "Awake");
        }

        /// <summary>Calls the method declared nearest to the script's own class, whatever its access.</summary>
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            Tuple<Type, string> key = Tuple.Create(script.GetType(), message);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = script.GetType(); t != null && method == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == message && m.GetParameters().Length == args.Length) method = m;
                methods[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(script, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>OnTriggerEnter to the scripts of both objects when two enabled colliders begin to overlap.</summary>
        static void Triggers()
        {
            // Overlap is tested on world bounding boxes once per frame after Update, and only
            // entry is sent. Unity needs a trigger collider and a Rigidbody, checks the shapes in
            // the physics step, and also sends OnTriggerStay and OnTriggerExit.
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in ActiveObjects())
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c.enabled) colliders.Add(c);
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (contacts.Contains(pair)) continue;
                    foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>()) Send(script, "OnTriggerEnter", b);
                    foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>()) Send(script, "OnTriggerEnter", a);
                }
            contacts = now;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null)) pendingDestroy.Add(new KeyValuePair<Object, double>(obj, time + delay));
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to the scripts, unlike Unity.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            Component component = obj as Component;
            // Destroying a Transform takes its whole object away here, while Unity refuses to
            // destroy a Transform and logs an error.
            if (component != null && !(component is Transform))
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject go = component != null ? component.gameObject : (GameObject)obj;
            go.transform.parent = null;
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
        }

        static void DestroyAll()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            pendingAwake.Clear();
            pendingDestroy.Clear();
            contacts.Clear();
        }

        /// <summary>
        /// Copies the whole hierarchy with its components' field values; references to anything inside
        /// the original point at the copy's counterpart. The copy is in the scene and gets Awake.
        /// </summary>
        internal static Object Clone(Object original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            List<KeyValuePair<Component, Component>> copies = new List<KeyValuePair<Component, Component>>();
            CopyTree(source, null, map, copies);
            foreach (KeyValuePair<Component, Component> copy in copies)
            {
                CopyFields(copy.Key, copy.Value, map);
                copy.Value.Cloned();
            }
            foreach (KeyValuePair<Component, Component> copy in copies)
                if (copy.Value is MonoBehaviour) Awake((MonoBehaviour)copy.Value);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> copies)
        {
            GameObject go = new GameObject(source.name);
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.parent = parent;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                copies.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.transform) CopyTree(child.gameObject, go.transform, map, copies);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Copies every instance field that is not readonly, private ones included. Unity's
            // Instantiate copies only serialized fields, that is, public ones and those marked
            // SerializeField.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object found;
            if (value is Object && map.TryGetValue((Object)value, out found)) return found;
            Array array = value as Array;
            // An array whose elements are not Objects is shared with the original rather than
            // copied as Unity's serialization would copy it. A List is passed on as the same
            // reference, and its Object references are not remapped.
            if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
            Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
            for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
            return copy;
        }
    }
}
