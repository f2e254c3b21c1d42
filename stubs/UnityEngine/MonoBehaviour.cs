/*
 * Stand-in for Unity's MonoBehaviour (coroutines, Invoke) and its yield instructions. The
 * coroutines and invokes are run by EngineLoop.RunFrame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value != null);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator e = EngineLoop.Call(this, m, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
            return e == null ? null : Begin(e, methodName);
        }
        /// <summary>Runs the routine now up to its first yield; refused on an inactive object.</summary>
        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (m_go == null || !m_go.live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            EngineLoop.coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { Stop(c => c.root == routine); }
        public void StopCoroutine(string methodName) { Stop(c => c.method == methodName); }
        public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
        public void StopAllCoroutines() { Stop(c => true); }
        void Stop(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in EngineLoop.coroutines) if (c.owner == this && match(c)) c.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
        /// <summary>Calls the method after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = EngineLoop.now + time, repeat = repeatRate });
        }
        public void CancelInvoke() { EngineLoop.invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { EngineLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
        public bool IsInvoking() { return EngineLoop.invokes.Exists(i => i.owner == this); }
        public bool IsInvoking(string methodName) { return EngineLoop.invokes.Exists(i => i.owner == this && i.method == methodName); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// <summary>Waits while keepWaiting is true (an IEnumerator, so a coroutine runs it as nested).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>A running coroutine: a stack of nested routines and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string method;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        int phase, readyFrame;
        double until;
        object waitOn;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            this.owner = owner; root = routine; this.method = method;
            stack.Push(routine);
        }

        internal bool Ready(int ph)
        {
            if (done || phase != ph || Time.frameCount < readyFrame || EngineLoop.now + 1e-6 < until) return false;
            if (waitOn == null) return true;
            Coroutine c = waitOn as Coroutine;
            if (c != null) return c.done;
            PropertyInfo p = waitOn.GetType().GetProperty("isDone");
            return p == null || (bool)p.GetValue(waitOn, null);
        }

        /// <summary>Resumes the top routine; a finished nested routine resumes its parent at once.</summary>
        internal void Step()
        {
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                Wait(y);
                return;
            }
        }

        void Wait(object y)
        {
            phase = EngineLoop.PhaseUpdate; readyFrame = Time.frameCount + 1; until = 0; waitOn = null;
            if (y is WaitForSeconds) until = EngineLoop.now + ((WaitForSeconds)y).seconds;
            else if (y is WaitForFixedUpdate) phase = EngineLoop.PhaseFixed;
            else if (y is WaitForEndOfFrame)
            {
                phase = EngineLoop.PhaseEnd;
                if (EngineLoop.phase != EngineLoop.PhaseEnd && EngineLoop.phase != EngineLoop.PhaseNone) readyFrame--;
            }
            else if (y is Coroutine || (y != null && y.GetType().GetProperty("isDone") != null)) waitOn = y;
        }
    }
}
