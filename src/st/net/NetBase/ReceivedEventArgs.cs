/*
 * What a connection received: a decoded message, or (pt null) a change of the connection, which is
 * then `connected`.
 */
using System;
using st.net.NetBase;

public class ReceivedEventArgs : EventArgs
{
    public Pt pt;
    public bool connected;

    public ReceivedEventArgs(Pt _pt, bool _connected)
    {
        pt = _pt;
        connected = _connected;
    }
}
