/*
 * Stand-in for NGUI's EventDelegate: a callback, or a method named on a target component (what an
 * inspector binding holds), called by reflection; static helpers for lists of them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Serializable, as in NGUI: an instantiated copy calls the same method on the copy's component.
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public bool oneShot;
    MonoBehaviour mTarget;
    string mMethodName;
    Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

    public MonoBehaviour target { get { return mTarget; } }
    public string methodName { get { return mMethodName; } }

    public bool Execute()
    {
        if (mCallback != null) { mCallback(); return true; }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.Name != mMethodName) continue;
                // Parameters set nowhere get their defaults, as an unset inspector parameter would.
                ParameterInfo[] ps = m.GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                    args[i] = ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
                m.Invoke(mTarget, args);
                return true;
            }
        }
        Debug.LogError("EventDelegate: no method " + mMethodName + " on " + mTarget.GetType().Name);
        return false;
    }

    bool Is(Callback call) { return mCallback != null && mCallback.Equals(call); }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate d = list[i];
            if (d == null) continue;
            // An exception from a delegate here stops the loop and reaches the caller, so the
            // later delegates are not called; NGUI instead catches it, logs it and goes on with
            // the list.
            d.Execute();
            if (i >= list.Count || list[i] != d) continue;
            if (d.oneShot) list.RemoveAt(i--);
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list) if (d != null && d.Is(callback)) return d;
        EventDelegate e = new EventDelegate(callback);
        list.Add(e);
        return e;
    }

    /// <summary>
    /// This stub's Set returns nothing, unlike NGUI's Set, which returns the EventDelegate it adds.
    /// </summary>
    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        for (int i = 0; i < list.Count; i++)
            if (list[i] != null && list[i].Is(callback)) { list.RemoveAt(i); return true; }
        return false;
    }
}
