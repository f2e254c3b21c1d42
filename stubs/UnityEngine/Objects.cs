/*
 * Stand-in for Unity's object model: Object (fake null, Instantiate, Destroy), GameObject,
 * Component, Behaviour. Transform is in Transform.cs, MonoBehaviour in MonoBehaviour.cs, the
 * lifecycle and frames in EngineLoop.cs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Object
    {
        string m_name;
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        internal static bool Alive(Object o) { return (object)o != null && !o.m_destroyed; }
        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = !Alive(a), bn = !Alive(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        /// <summary>
        /// Gives only the name, unlike Unity, which also appends the object's type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>Destroyed at the end of the current frame (or after t seconds).</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (Alive(obj)) EngineLoop.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, unlike Unity, which refuses to destroy an asset
        /// unless that argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// An empty body in this stub, whereas Unity keeps the object alive through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, false, new Pose(position, rotation)); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, false, new Pose(position, rotation)); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

        internal Object ShallowCopy() { Object o = (Object)MemberwiseClone(); o.m_destroyed = false; return o; }
    }

    internal class Pose
    {
        public Vector3 position; public Quaternion rotation;
        public Pose(Vector3 p, Quaternion r) { position = p; rotation = r; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        readonly Transform m_transform;
        internal bool m_active = true;
        /// <summary>False for prefab assets (Resources.Load) and trees being built: no lifecycle.</summary>
        internal bool inScene;
        /// <summary>
        /// Any int is accepted as a layer in this stub, unlike Unity, which logs an error for a
        /// layer outside 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// A plain field, so any string is accepted as a tag, also through Component.tag, unlike
        /// Unity, which throws when a tag that is not defined is set.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            Attach(m_transform);
            inScene = EngineLoop.building == 0;
            if (inScene) EngineLoop.objects.Add(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal void Attach(Component c) { c.m_go = this; comps.Add(c); }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        /// <summary>Active itself and all its parents.</summary>
        public bool activeInHierarchy
        {
            get { Transform p = m_transform.parent; return m_active && (p == null || p.gameObject.activeInHierarchy); }
        }
        internal bool live { get { return inScene && !m_destroyed && activeInHierarchy; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        /// <summary>Drives Awake (first time), OnEnable and OnDisable over the subtree.</summary>
        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = live;
            m_active = value;
            if (live != was) EngineLoop.Propagate(this, !was);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { r.m_Type0, r.m_Type1 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (inScene)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) { EngineLoop.behaviours.Add(mb); if (live) EngineLoop.Activate(mb); }
            }
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in comps)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type && !c.m_destroyed) return c;
            return null;
        }
        /// <summary>
        /// Collect is called with inactive set to false, so an inactive object gives an empty array
        /// here, unlike Unity, which returns an object's components whatever its active state.
        /// </summary>
        public T[] GetComponents<T>() { List<T> l = new List<T>(); Collect(l, false, true, false); return l.ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> l = new List<T>(); Collect(l, includeInactive, false, true);
            return l.Count > 0 ? l[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> l = new List<T>(); Collect(l, includeInactive, false, false);
            return l.ToArray();
        }
        /// <summary>Depth first, this object first; inactive objects only when asked.</summary>
        void Collect<T>(List<T> l, bool inactive, bool selfOnly, bool first)
        {
            if (!inactive && !activeInHierarchy) return;
            foreach (Component c in comps)
                if (c is T && !c.m_destroyed) { l.Add((T)(object)c); if (first) return; }
            if (selfOnly) return;
            foreach (Transform t in m_transform.children.ToArray())
            {
                t.gameObject.Collect(l, inactive, false, first);
                if (first && l.Count > 0) return;
            }
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && t.gameObject.activeInHierarchy) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        /// <summary>Calls the method on every MonoBehaviour here, in the order they were added; a
        /// method without a parameter gets the message too.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // No active check is made, so components on an inactive object still get the message
            // here, whereas Unity sends no messages to inactive objects.
            bool found = false;
            foreach (Component c in comps.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_destroyed) continue;
                MethodInfo m = EngineLoop.FindMethod(c.GetType(), methodName, value != null);
                if (m == null) continue;
                found = true;
                ParameterInfo[] ps = m.GetParameters();
                object arg = value;
                if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
                EngineLoop.Call(c, m, ps.Length == 0 ? null : new[] { arg });
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>An active scene object by name, or by path ("a/b", "/root/a").</summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in EngineLoop.objects)
            {
                if (go.name != parts[0] || !go.live || (rooted && go.transform.parent != null)) continue;
                Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_go;
        public GameObject gameObject { get { return m_go; } }
        public Transform transform { get { return m_go == null ? null : m_go.transform; } }
        public override string name { get { return m_go == null ? null : m_go.name; } set { if (m_go != null) m_go.name = value; } }
        public string tag { get { return m_go.tag; } set { m_go.tag = value; } }
        public Component GetComponent(Type type) { return m_go.GetComponent(type); }
        public T GetComponent<T>() { return m_go.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_go.GetComponent(type); }
        public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_go.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_go.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_go.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        /// <summary>Setting it runs OnEnable/OnDisable when the object is active.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb == null || !mb.awoken) return;
                if (value) { if (m_go.live) EngineLoop.Activate(mb); }
                else EngineLoop.Deactivate(mb, false);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && m_go != null && m_go.activeInHierarchy; } }
    }
}
