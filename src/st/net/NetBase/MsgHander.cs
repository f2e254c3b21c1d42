/*
 * Handlers of received messages by id; several handlers of one id are all called, in the order
 * they registered.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public static class MsgHander
{
    private static Dictionary<int, Action<Pt>> handlers = new Dictionary<int, Action<Pt>>();

    public static void Regist(int id, Action<Pt> handler)
    {
        Action<Pt> old;
        handlers.TryGetValue(id, out old);
        handlers[id] = old + handler;
    }

    public static void UnRegist(int id, Action<Pt> handler)
    {
        Action<Pt> old;
        if (handlers.TryGetValue(id, out old)) handlers[id] = old - handler;
    }

    public static void Dispatch(Pt pt)
    {
        Action<Pt> handler;
        if (handlers.TryGetValue(pt.Id, out handler) && handler != null) handler(pt);
    }
}
