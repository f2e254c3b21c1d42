/*
 * Delegate shapes for the network layer: a command handler takes a MySocketNet and a Pt.
 */
using System;

namespace st.net.NetBase
{
    public delegate void CommandDelegate(MySocketNet mynet, Pt pt);

    public delegate void NetEventHandler(object sender, EventArgs e);
}
