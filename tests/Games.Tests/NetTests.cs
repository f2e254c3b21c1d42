// The net layer against the server stand-in, in process on free ports; main-thread dispatch is
// driven by NetMsgMng.Update(), or by the running program's frames.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using st.net.NetBase;
using Xunit;

public class NetTests : IDisposable
{
    /// <summary>
    /// Created by Start; Dispose stops it only when set, so a test that builds its own listener and
    /// never calls Start leaves it null.
    /// </summary>
    GameServer.Server server;

    /// <summary>
    /// Passes 0 for both ports so the server picks them, then connects to the TCP port it got;
    /// connecting is not awaited here, so callers wait on IsConnected with Until.
    /// </summary>
    void Start(string script)
    {
        server = new GameServer.Server();
        server.Start(script, 0, 0);
        NetMsgMng.ConnectServer("127.0.0.1", server.TcpPort, NetMsgMng.ConnectServerType.GAME_SERVER);
    }

    /// <summary>
    /// Polls done every 5 ms and calls NetMsgMng.Update between polls, so messages queued by the
    /// network side are dispatched on the calling thread, where their handlers run.
    /// </summary>
    static void Until(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            // Checked before every Update, so a condition that never holds fails the test after
            // about 5000 ms instead of hanging it.
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
            NetMsgMng.Update();
            Thread.Sleep(5);
        }
    }

    public void Dispose()
    {
        // NetMsgMng is static, so it is closed after every test to keep one test's connection from
        // reaching the next.
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    [Fact]
    public void SentMessageReachesServerWithItsFields()
    {
        Start("{}");
        Until(() => NetMsgMng.IsConnected);
        NetMsgMng.SendMsg(new pt_finish_task_d016 { taskid = 7, taskstep = 2 });
        // The server records each message it gets as "recv <name> <json>", so this matches both
        // field values exactly as sent.
        Until(() => server.Lines.Contains("recv pt_finish_task_d016 {\"taskid\":7,\"taskstep\":2}"));
    }

    [Fact]
    public void ScriptMessagesReachTheirHandlersWithEveryField()
    {
        pt_draw_d127 draw = null;
        pt_error_info_d001 error = null;
        Action<Pt> onDraw = pt => draw = (pt_draw_d127)pt;
        Action<Pt> onError = pt => error = (pt_error_info_d001)pt;
        // Registered before Start because the connect messages are pushed as soon as the client
        // connects; removed in finally since MsgHander is static and shared by every test.
        MsgHander.Regist(0xD127, onDraw);
        MsgHander.Regist(0xD001, onError);
        try
        {
            // 4294967295 is uint.MaxValue, so an id above the int range must survive encoding,
            // while error -7 checks a signed field and the two empty objects check a list's count.
            Start(@"{ ""connect"": [
                { ""pt_draw_d127"": { ""draw_item_list"": [ { ""draw_item_type"": 1, ""draw_item_id"": 1001, ""draw_item_num"": 2 },
                                                            { ""draw_item_type"": 3, ""draw_item_id"": 4294967295, ""draw_item_num"": 5 } ] } },
                { ""pt_error_info_d001"": { ""error"": -7, ""msg"": [ {}, {} ] } } ] }");
            // Only error is waited on; draw is then read on the assumption that pt_draw_d127,
            // listed first, has already been dispatched.
            Until(() => error != null);
        }
        finally
        {
            MsgHander.UnRegist(0xD127, onDraw);
            MsgHander.UnRegist(0xD001, onError);
        }
        Assert.Equal(2, draw.draw_item_list.Count);
        // Flattens each item's three fields in order so both entries are compared in one
        // assertion.
        Assert.Equal(new uint[] { 1, 1001, 2, 3, 4294967295, 5 }, draw.draw_item_list.SelectMany(d => new[] { d.draw_item_type, d.draw_item_id, d.draw_item_num }));
        Assert.Equal(-7, error.error);
        Assert.Equal(2, error.msg.Count);
    }

    [Fact]
    public void SplitFrameDecodesAndUnknownIdIsDropped()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Built directly rather than through NetMsgMng, so its received queue is read here with
        // nothing dispatched.
        MySocketNet socket = new MySocketNet("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            NetworkStream stream = peer.GetStream();
            ByteWriter unknown = new ByteWriter();
            // This frame's length 3 equals its three body bytes, so the reader has to skip exactly
            // those to find the next frame.
            unknown.write_int(3);
            unknown.write_short(0x0001);
            stream.Write(unknown.data.Concat(new byte[] { 9, 9, 9 }).ToArray());
            ByteWriter head = new ByteWriter();
            head.write_int(8);
            head.write_short(0xD016);
            byte[] frame = head.data.Concat(new pt_finish_task_d016 { taskid = 11, taskstep = 12 }.toBinary()).ToArray();
            // Only the 4 length bytes go first, and after the flush and pause the rest follows, so
            // the reader sees a cut header and must wait for more.
            stream.Write(frame, 0, 4);
            stream.Flush();
            Thread.Sleep(50);
            stream.Write(frame, 4, frame.Length - 4);
            ReceivedEventArgs e;
            Assert.True(socket.received.TryTake(out e, 5000));
            // The first item carries no message, only connected; the unknown-id frame adds none,
            // so the next item is the decoded d016.
            Assert.True(e.pt == null && e.connected);
            Assert.True(socket.received.TryTake(out e, 5000));
            pt_finish_task_d016 pt = (pt_finish_task_d016)e.pt;
            Assert.Equal(11u, pt.taskid);
            Assert.Equal(12u, pt.taskstep);
        }
        socket.Close();
        listener.Stop();
    }

    [Fact]
    public void ConnectingAndServerClosingAreReportedOnTheMainThread()
    {
        List<bool> states = new List<bool>();
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        // Fails if the handler runs on any thread other than the one driving the frames.
        Action<bool> onChange = connected => { Assert.Equal(mainThread, Thread.CurrentThread.ManagedThreadId); states.Add(connected); };
        GameCenter.OnConnectStateChange += onChange;
        try
        {
            // Here the program's own frames, driven by Game.Until, do the dispatch instead of
            // NetMsgMng.Update.
            Game.Start();
            Start("{}");
            Game.Until(() => GameCenter.instance.IsConnected, 5000);
            Assert.Equal(new[] { true }, states);
            // Closing from the server side must add exactly one false after the single true.
            server.Stop();
            Game.Until(() => !GameCenter.instance.IsConnected, 5000);
            Assert.Equal(new[] { true, false }, states);
        }
        finally
        {
            GameCenter.OnConnectStateChange -= onChange;
        }
    }
}
