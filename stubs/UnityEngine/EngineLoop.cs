/*
 * The engine's main loop, an extra entry for the host and the tests (Unity has no such class):
 * RunFrame runs one frame (Start, FixedUpdate, Update, coroutines, invokes, LateUpdate, end of
 * frame, destroys), Reset clears everything. Lifecycle methods are found by name, private ones
 * too, and cached per type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Seconds of game time per frame.</summary>
        public static float FrameStep = 1f / 30;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        static string resRoot;
        /// <summary>The res/ folder: env GAMES_RES, else the first "res" folder found walking up from
        /// the program's folder or the current directory.</summary>
        public static string ResRoot
        {
            get { return resRoot ?? (resRoot = Environment.GetEnvironmentVariable("GAMES_RES") ?? FindRes(AppContext.BaseDirectory) ?? FindRes(Directory.GetCurrentDirectory()) ?? "res"); }
            set { resRoot = value; Resources.cache.Clear(); }
        }
        static string FindRes(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "res"))) return Path.Combine(d.FullName, "res");
            return null;
        }

        internal const int PhaseNone = 0, PhaseFixed = 1, PhaseUpdate = 2, PhaseEnd = 3;
        internal static int phase, building;
        internal static double now;
        /// <summary>Unscaled time, summed as a double like `now`: a float sum of the step falls short of
        /// whole seconds (60 steps make 1.9999994), and a countdown started there lost a second.</summary>
        static double real;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> pending = new List<KeyValuePair<Object, double>>();

        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        public static void RunFrame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameStep;
            Time.deltaTime = FrameStep * Time.timeScale;
            now += Time.deltaTime;
            real += FrameStep;
            Time.unscaledTime = Time.realtimeSinceStartup = (float)real;
            try
            {
                phase = PhaseUpdate;
                for (bool any = true; any; )
                {
                    any = false;
                    foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.live && !mb.started) { any = true; RunStart(mb); }
                }
                phase = PhaseFixed;
                Each("FixedUpdate");
                StepCoroutines();
                phase = PhaseUpdate;
                Each("Update");
                StepCoroutines();
                RunInvokes();
                Each("LateUpdate");
                phase = PhaseEnd;
                StepCoroutines();
                for (int guard = 0; guard < 100 && pending.Exists(p => p.Value <= now + 1e-6); guard++)
                {
                    List<KeyValuePair<Object, double>> due = pending.FindAll(p => p.Value <= now + 1e-6);
                    pending.RemoveAll(p => p.Value <= now + 1e-6);
                    foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
                }
                objects.RemoveAll(o => o.m_destroyed);
                behaviours.RemoveAll(b => b.m_destroyed);
            }
            finally { phase = PhaseNone; }
        }

        /// <summary>Destroys every scene object at once and clears time, coroutines, invokes,
        /// PlayerPrefs and the quit flag.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pending.Clear();
            Resources.cache.Clear();
            PlayerPrefs.DeleteAll();
            QuitRequested = false;
            now = real = 0; phase = PhaseNone; building = 0;
            Time.frameCount = 0; Time.deltaTime = Time.unscaledDeltaTime = Time.unscaledTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
        }

        static void RunStart(MonoBehaviour mb)
        {
            mb.started = true;
            Lifecycle(mb, "Start");
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.live || mb.m_destroyed) continue;
                if (!mb.started) RunStart(mb);
                if (mb.live && !mb.m_destroyed) Lifecycle(mb, method);
            }
        }

        static void StepCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.Ready(phase)) c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > now + 1e-6 || !invokes.Contains(i)) continue;
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                if (i.owner.m_destroyed) { invokes.Remove(i); continue; }
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, m, null);
            }
        }

        // ---- lifecycle ----

        /// <summary>Awake (once) then OnEnable, for a behaviour on an active scene object.</summary>
        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Lifecycle(mb, "Awake"); }
            if (mb.m_enabled && !mb.live && !mb.m_destroyed && mb.m_go.live) { mb.live = true; Lifecycle(mb, "OnEnable"); }
        }

        internal static void Deactivate(MonoBehaviour mb, bool objectOff)
        {
            if (objectOff) mb.StopAllCoroutines();
            if (mb.live) { mb.live = false; Lifecycle(mb, "OnDisable"); }
        }

        /// <summary>Runs activation (or deactivation) over the subtree, parent first.</summary>
        internal static void Propagate(GameObject go, bool on)
        {
            if (on && !go.live) return;
            foreach (Component c in go.comps.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed) continue;
                if (on) Activate(mb); else Deactivate(mb, true);
            }
            foreach (Transform t in go.transform.children.ToArray())
                if (t.gameObject.m_active) Propagate(t.gameObject, on);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            pending.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        /// <summary>OnDisable then OnDestroy (on behaviours that were awake), then the object and
        /// its children compare equal to null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go == null && comp == null) { obj.m_destroyed = true; return; }
            if (comp is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            if (comp != null)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null) End(mb);
                comp.m_destroyed = true;
                comp.m_go.comps.Remove(comp);
                return;
            }
            if (go.live) Propagate(go, false);
            Kill(go);
            go.transform.Unlink();
        }

        static void End(MonoBehaviour mb)
        {
            Deactivate(mb, true);
            mb.CancelInvoke();
            if (mb.awoken) Lifecycle(mb, "OnDestroy");
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.comps.ToArray())
            {
                if (c.m_destroyed) continue;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) End(mb);
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            foreach (Transform t in go.transform.children.ToArray()) if (!t.gameObject.m_destroyed) Kill(t.gameObject);
        }

        // ---- reflection ----

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The instance method of that name, private ones and base classes too; with
        /// oneArg a method with one parameter is preferred, else one with none.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool oneArg)
        {
            var key = (type, name, oneArg);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            MethodInfo other = null;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == (oneArg ? 1 : 0)) { found = m; break; }
                    if (n <= 1 && other == null) other = m;
                }
            return methods[key] = found ?? other;
        }

        static void Lifecycle(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            if (m == null || m.GetParameters().Length != 0) return;
            IEnumerator routine = Call(mb, m, null) as IEnumerator;
            if (routine != null) mb.StartCoroutine(routine);
        }

        /// <summary>Invokes; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
    }
}
