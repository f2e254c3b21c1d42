/*
 * One TCP connection to the game server (or, in the server stand-in, to a client). The framing is
 * written here once: a frame is the body's length (int), the message id (ushort), then the body
 * from Pt.toBinary, in ByteWriter's byte order. Frames are read on the connection's own thread,
 * decoded by the prototype of their id, and queued in `received` with the connection's changes;
 * frames of an id with no prototype are dropped.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace st.net.NetBase
{
    public class MySocketNet
    {
        /// <summary>
        /// Where several classes carry one id, the class meant for it. 0xD304: RechargeRewardMng
        /// reads it as pt_gift_recharge_info_d304; pt_repeat_recharge_info_d304 carries the same
        /// id by a slip and is never used for it.
        /// </summary>
        protected static Dictionary<int, string> chosen = new Dictionary<int, string>() { { 0xD304, "pt_gift_recharge_info_d304" } };

        /// <summary>
        /// id -> prototype, one per Pt class of the game's assembly; an id that several classes
        /// carry and `chosen` does not settle is left out.
        /// </summary>
        public static Dictionary<int, Pt> prototypes = CreatePrototypes();

        public BlockingCollection<ReceivedEventArgs> received = new BlockingCollection<ReceivedEventArgs>();
        protected TcpClient client;
        protected volatile NetworkStream stream;

        /// <summary>
        /// Connects to ip:port on the connection's thread.
        /// </summary>
        public MySocketNet(string ip, int port)
        {
            client = new TcpClient();
            Start(ip, port);
        }

        /// <summary>
        /// Takes a connection already made (the server stand-in's side).
        /// </summary>
        public MySocketNet(TcpClient _client)
        {
            client = _client;
            stream = client.GetStream();
            Start(null, 0);
        }

        protected static Dictionary<int, Pt> CreatePrototypes()
        {
            Dictionary<int, Pt> table = new Dictionary<int, Pt>();
            List<int> shared = new List<int>();
            foreach (Type type in typeof(Pt).Assembly.GetTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(Pt))) continue;
                Pt pt = (Pt)Activator.CreateInstance(type);
                if (chosen.ContainsKey(pt.Id))
                {
                    if (chosen[pt.Id] == type.Name) table[pt.Id] = pt;
                }
                else if (table.ContainsKey(pt.Id) || shared.Contains(pt.Id))
                {
                    UnityEngine.Debug.LogError("message id " + pt.Id.ToString("X4") + " is carried by " + type.Name + " and another class; it is dropped");
                    table.Remove(pt.Id);
                    shared.Add(pt.Id);
                }
                else
                {
                    table[pt.Id] = pt;
                }
            }
            return table;
        }

        protected void Start(string ip, int port)
        {
            Thread thread = new Thread(delegate() { Run(ip, port); });
            thread.IsBackground = true;
            thread.Start();
        }

        protected void Run(string ip, int port)
        {
            try
            {
                if (stream == null)
                {
                    client.Connect(ip, port);
                    stream = client.GetStream();
                }
                received.Add(new ReceivedEventArgs(null, true));
                byte[] head = new byte[6];
                while (true)
                {
                    stream.ReadExactly(head, 0, head.Length);
                    ByteReader reader = new ByteReader(head);
                    byte[] body = new byte[reader.Read_int()];
                    int id = reader.Read_ushort();
                    stream.ReadExactly(body, 0, body.Length);
                    Pt prototype;
                    if (prototypes.TryGetValue(id, out prototype))
                    {
                        Pt pt = prototype.createNew();
                        pt.fromBinary(body);
                        received.Add(new ReceivedEventArgs(pt, true));
                    }
                }
            }
            catch (Exception)
            {
            }
            received.Add(new ReceivedEventArgs(null, false));
            received.CompleteAdding();
        }

        /// <summary>
        /// Sends one frame; before the connection is made, or after it is gone, nothing is sent.
        /// </summary>
        public void Send(Pt pt)
        {
            byte[] body = pt.toBinary();
            ByteWriter head = new ByteWriter();
            head.write_int(body.Length);
            head.write_short((ushort)pt.Id);
            NetworkStream s = stream;
            if (s == null) return;
            try
            {
                lock (this)
                {
                    s.Write(head.data, 0, 6);
                    s.Write(body, 0, body.Length);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Close()
        {
            client.Close();
        }
    }
}
