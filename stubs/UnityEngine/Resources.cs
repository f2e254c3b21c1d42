/*
 * Stand-in for Unity's Resources: loads from EngineLoop.ResRoot. A view file <path>.json (README
 * "Views") becomes a prefab GameObject tree, outside the scene and without lifecycle; a file of
 * any extension becomes a TextAsset; a texture has the size of its PNG file (no pixels); other
 * assets, and textures without a file, are blank placeholders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>A view (as GameObject, or its root's component of that type), a TextAsset, or
        /// a blank placeholder for other asset types; null when a view or text file is missing.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance ?? typeof(Object);
            if (t == typeof(Object) || t == typeof(GameObject) || t.IsSubclassOf(typeof(Component)))
            {
                GameObject go = (GameObject)Cached("view:" + path, () => LoadView(path));
                if (go != null) return t.IsSubclassOf(typeof(Component)) ? go.GetComponent(t) : go;
                if (t != typeof(Object)) return null;
            }
            return Cached(t.FullName + ":" + path, () =>
            {
                string file = FindFile(path);
                Object o = t == typeof(Object) || typeof(TextAsset).IsAssignableFrom(t)
                    ? (file == null ? null : new TextAsset(File.ReadAllBytes(file)))
                    : file != null && t == typeof(Texture2D) ? PngSize(file) : Cloner.Placeholder(t, "", null);
                if (o != null) o.name = Path.GetFileName(path);
                return o;
            });
        }

        // A PNG's width and height, from its header.
        static Texture2D PngSize(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
        }

        static Object Cached(string key, Func<Object> load)
        {
            Object o;
            if (!cache.TryGetValue(key, out o) || !Object.Alive(o)) { o = load(); if (o != null) cache[key] = o; }
            return o;
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(EngineLoop.ResRoot, path), dir = Path.GetDirectoryName(full);
            // A path that already ends in the file's extension is found here, unlike Unity, where
            // Resources paths must leave the extension out.
            if (File.Exists(full)) return full;
            if (!Directory.Exists(dir)) return null;
            string[] found = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            Array.Sort(found, StringComparer.Ordinal);
            return found.Length > 0 ? found[0] : null;
        }

        // ---- views ----

        static GameObject LoadView(string path)
        {
            string file = Path.Combine(EngineLoop.ResRoot, path + ".json");
            if (!File.Exists(file)) return null;
            JsonElement e;
            try
            {
                e = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }).RootElement;
            }
            catch (JsonException x) { Debug.LogError("View " + path + ": " + x.Message); return null; }
            JsonElement v;
            if (e.ValueKind != JsonValueKind.Object || !(e.TryGetProperty("components", out v) || e.TryGetProperty("children", out v))) return null;
            EngineLoop.building++;
            try
            {
                List<KeyValuePair<Component, JsonElement>> todo = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = Build(e, null, todo, path);
                foreach (KeyValuePair<Component, JsonElement> p in todo)
                    foreach (JsonProperty f in p.Value.EnumerateObject())
                    {
                        try { Set(p.Key, f, root); }
                        catch (Exception x) { Debug.LogError("View " + path + ", " + p.Key.name + "." + p.Key.GetType().Name + "." + f.Name + ": " + x.Message); }
                    }
                return root;
            }
            finally { EngineLoop.building--; }
        }

        static GameObject Build(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> todo, string view)
        {
            JsonElement v;
            GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject");
            if (parent != null) go.transform.Link(parent);
            if (e.TryGetProperty("active", out v)) go.m_active = v.GetBoolean();
            List<Component> listed = new List<Component>();
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement c in v.EnumerateArray())
                {
                    string name = c.GetProperty("type").GetString();
                    Type t = FindType(name);
                    if (t == null) { Debug.LogError("View " + view + ": no component class " + name); continue; }
                    Component comp = go.GetComponent(t);
                    if (comp == null || comp.GetType() != t || listed.Contains(comp)) comp = go.AddComponent(t);
                    listed.Add(comp);
                    JsonElement f;
                    if (c.TryGetProperty("fields", out f)) todo.Add(new KeyValuePair<Component, JsonElement>(comp, f));
                }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray()) Build(c, go.transform, todo, view);
            return go;
        }

        /// <summary>A component class by simple name, over all loaded assemblies.</summary>
        static Type FindType(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException x) { ts = x.Types; }
                foreach (Type t in ts)
                    if (t != null && (t.Name == name || t.FullName == name) && t.IsSubclassOf(typeof(Component)) && !t.IsAbstract)
                        return types[name] = t;
            }
            return null;
        }

        static void Set(Component c, JsonProperty f, GameObject root)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(f.Name, Members);
                if (fi != null) { fi.SetValue(c, Value(f.Value, fi.FieldType, c, root, f.Name)); return; }
                PropertyInfo pi = t.GetProperty(f.Name, Members);
                if (pi != null && pi.CanWrite) { pi.SetValue(c, Value(f.Value, pi.PropertyType, c, root, f.Name), null); return; }
            }
            throw new MissingMemberException("no such field or property");
        }

        /// <summary>A JSON value as a member of type t, by the README "Views" rules.</summary>
        static object Value(JsonElement v, Type t, Component owner, GameObject root, string field)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            Type et = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (et != null)
            {
                List<object> items = new List<object>();
                if (v.ValueKind == JsonValueKind.Number && et.IsSubclassOf(typeof(Object)))
                    for (int i = 0; i < v.GetInt32(); i++) items.Add(Cloner.Placeholder(et, field + i, owner.gameObject));
                else if (v.ValueKind == JsonValueKind.String) items.Add(Value(v, et, owner, root, field));
                else foreach (JsonElement x in v.EnumerateArray()) items.Add(Value(x, et, owner, root, field));
                IList l = t.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++) if (t.IsArray) l[i] = items[i]; else l.Add(items[i]);
                return l;
            }
            if (v.ValueKind == JsonValueKind.String && !t.IsSubclassOf(typeof(Object)) && t.GetConstructor(new[] { typeof(MonoBehaviour), typeof(string) }) != null)
                return Bind(t, v.GetString(), owner);
            if (t == typeof(Object) || t.IsSubclassOf(typeof(Object))) return Resolve(root, v.GetString(), t);
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.GetBoolean();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t);
            if (t.IsValueType)
            {
                object s = Activator.CreateInstance(t);
                FieldInfo[] fs = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
                int i = 0;
                if (v.ValueKind == JsonValueKind.Array)
                    foreach (JsonElement x in v.EnumerateArray()) { fs[i].SetValue(s, Value(x, fs[i].FieldType, owner, root, field)); i++; }
                else
                    foreach (JsonProperty p in v.EnumerateObject()) { FieldInfo fi = t.GetField(p.Name); fi.SetValue(s, Value(p.Value, fi.FieldType, owner, root, field)); }
                return s;
            }
            throw new FormatException("cannot make a " + t.Name + " of " + v.GetRawText());
        }

        /// <summary>"Type.Method": new X(component of Type on the object or its nearest parent, Method).</summary>
        static object Bind(Type x, string binding, Component owner)
        {
            int dot = binding.LastIndexOf('.');
            string type = dot < 0 ? "" : binding.Substring(0, dot);
            for (Transform t = owner.transform; t != null && dot > 0; t = t.parent)
            {
                MonoBehaviour target = t.gameObject.GetComponent(type) as MonoBehaviour;
                if (target != null) return Activator.CreateInstance(x, target, binding.Substring(dot + 1));
            }
            throw new FormatException("no " + type + " on or above " + owner.name + " for " + binding);
        }

        /// <summary>A path from the view's root ("" the root) to an object, its transform or its
        /// component of type t; other asset types load from that path.</summary>
        static Object Resolve(GameObject root, string path, Type t)
        {
            bool scene = t == typeof(Object) || t == typeof(GameObject) || t.IsSubclassOf(typeof(Component));
            if (!scene) return Load(path, t);
            Transform at = root.transform.Find(path);
            if (at == null) throw new FormatException("no object at path '" + path + "'");
            if (t == typeof(GameObject) || t == typeof(Object)) return at.gameObject;
            Component c = at.GetComponent(t);
            if (c == null) throw new FormatException("no " + t.Name + " at path '" + path + "'");
            return c;
        }
    }
}
