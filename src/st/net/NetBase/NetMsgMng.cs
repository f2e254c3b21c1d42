/*
 * The client's connection to the game server: connect and close, send messages, and once a
 * frame, on the main thread, hand what the connection received to MsgHander and report the
 * connection's changes.
 */
using System;
using st.net.NetBase;

public static class NetMsgMng
{
    public enum ConnectServerType
    {
        GAME_SERVER,
    }

    public static ConnectServerType CurServerType;
    public static event Action<bool> OnConnectStateChange;
    private static MySocketNet socket;
    private static bool isConnected;
    private static uint serializeID;

    public static bool IsConnected
    {
        get { return isConnected; }
    }

    public static void ConnectServer(string ip, int port, ConnectServerType type)
    {
        Close();
        CurServerType = type;
        socket = new MySocketNet(ip, port);
    }

    /// <summary>
    /// Drops the connection; no state change is reported for it.
    /// </summary>
    public static void Close()
    {
        if (socket != null) socket.Close();
        socket = null;
        isConnected = false;
    }

    public static void SendMsg(Pt pt)
    {
        if (socket != null) socket.Send(pt);
    }

    public static uint CreateNewSerializeID()
    {
        return ++serializeID;
    }

    /// <summary>
    /// Called once a frame on the main thread.
    /// </summary>
    public static void Update()
    {
        ReceivedEventArgs e;
        while (socket != null && socket.received.TryTake(out e))
        {
            if (e.pt != null)
            {
                MsgHander.Dispatch(e.pt);
            }
            else if (e.connected != isConnected)
            {
                isConnected = e.connected;
                if (OnConnectStateChange != null) OnConnectStateChange(isConnected);
            }
        }
    }
}
