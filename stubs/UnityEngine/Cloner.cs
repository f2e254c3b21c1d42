/*
 * Stand-in for Unity's Instantiate: a new tree with new components of the same types, the fields
 * Unity would serialize copied, references into the tree remapped to the clones. Empty public
 * engine-object fields then get blank placeholders (see README "Views"), then Awake/OnEnable run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldStays, Pose pose)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            Component comp = original as Component;
            GameObject src = comp != null ? comp.gameObject : original as GameObject;
            if (src == null) { Object o = original.ShallowCopy(); o.name = original.name + "(Clone)"; return o; }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            GameObject root;
            EngineLoop.building++;
            try
            {
                root = Tree(src, map, pairs);
                foreach (Component c in pairs) CopyFields(c, (Component)map[c], map);
                foreach (Component c in pairs) if (map[c] is MonoBehaviour) Fill((Component)map[c]);
                root.name = src.name + "(Clone)";
                if (parent != null) root.transform.SetParent(parent, worldStays);
                if (pose != null) { root.transform.position = pose.position; root.transform.rotation = pose.rotation; }
            }
            finally { EngineLoop.building--; }
            if (parent == null || parent.gameObject.inScene)
            {
                Register(root);
                if (root.live) EngineLoop.Propagate(root, true);
            }
            return comp != null ? (Object)map[comp] : root;
        }

        static GameObject Tree(GameObject src, Dictionary<object, object> map, List<Component> pairs)
        {
            GameObject d = new GameObject(src.name);
            d.m_active = src.m_active; d.layer = src.layer; d.tag = src.tag;
            Transform st = src.transform, dt = d.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            map[src] = d; map[st] = dt;
            foreach (Component c in src.comps)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                d.Attach(n);
                map[c] = n; pairs.Add(c);
            }
            foreach (Transform ch in st.children) Tree(ch.gameObject, map, pairs).transform.Link(dt);
            return d;
        }

        static void Register(GameObject go)
        {
            go.inScene = true;
            EngineLoop.objects.Add(go);
            foreach (Component c in go.comps) if (c is MonoBehaviour) EngineLoop.behaviours.Add((MonoBehaviour)c);
            foreach (Transform t in go.transform.children) Register(t.gameObject);
        }

        /// <summary>All instance fields of the component's own classes (engine base classes
        /// excepted), but not readonly, [NonSerialized] or delegate ones.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    object v;
                    // Private fields are copied here even without [SerializeField], unlike Unity's
                    // Instantiate, which copies only public or [SerializeField] fields. Fields
                    // marked [NonSerialized], readonly fields and delegates are skipped in both.
                    if (!f.IsInitOnly && !f.IsNotSerialized && Copy(f.GetValue(src), map, out v)) f.SetValue(dst, v);
                }
            if (src is Behaviour) ((Behaviour)dst).m_enabled = ((Behaviour)src).m_enabled;
        }

        /// <summary>The value for the clone: objects of the tree remapped, arrays, lists and
        /// [Serializable] classes copied deep; false when Unity would not copy it (delegates, other
        /// classes), so the clone keeps its own.</summary>
        static bool Copy(object v, Dictionary<object, object> map, out object r)
        {
            r = v;
            if (v == null || v is string) return true;
            Type t = v.GetType();
            if (t.IsValueType) return true;
            object m;
            if (map.TryGetValue(v, out m)) { r = m; return true; }
            if (v is Object) return true;
            if (v is Delegate) return false;
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
                // The map entry makes an array that several fields reference become one shared
                // copy in the clone, and cycles end here. Unity's serializer instead copies each
                // plain reference separately, so shared references are not kept.
                map[v] = r = n;
                for (int i = 0; i < a.Length; i++) { object e; n.SetValue(Copy(a.GetValue(i), map, out e) ? e : a.GetValue(i), i); }
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(t);
                map[v] = r = n;
                foreach (object x in (IList)v) { object e; n.Add(Copy(x, map, out e) ? e : x); }
                return true;
            }
            if ((t.Attributes & TypeAttributes.Serializable) == 0 || t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            object o = t.GetConstructor(Fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            // Registering the copy before its fields keeps shared and cyclic [Serializable]
            // objects shared in the clone. Unity copies such objects once per reference, unless a
            // field uses [SerializeReference].
            map[v] = r = o;
            for (Type b = t; b != typeof(object); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(Fields))
                {
                    object e;
                    if (!f.IsNotSerialized && Copy(f.GetValue(v), map, out e)) f.SetValue(o, e);
                }
            return true;
        }

        /// <summary>Public engine-object fields still empty get a blank placeholder.</summary>
        static void Fill(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type ft = f.FieldType;
                if (ft.IsSubclassOf(typeof(Object)) && !f.IsInitOnly && (Object)f.GetValue(c) == null)
                {
                    Object p = Placeholder(ft, f.Name, c.gameObject);
                    if (p != null) f.SetValue(c, p);
                }
            }
        }

        /// <summary>A blank object of that type: for GameObject and components a new active child
        /// named name carrying it, else a new asset named name; null for abstract types.</summary>
        internal static Object Placeholder(Type type, string name, GameObject owner)
        {
            if (type.IsAbstract) return null;
            if (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component)))
            {
                GameObject g = new GameObject(name);
                g.transform.SetParent(owner.transform, false);
                return type == typeof(GameObject) ? g : (Object)g.AddComponent(type);
            }
            if (type.GetConstructor(Fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) == null) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }
}
