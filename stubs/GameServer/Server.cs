/*
 * Stand-in for the game's server and the platform's web service, one program on 127.0.0.1: the
 * game server over TCP (the client's own framing, MySocketNet) and the web service over HTTP
 * (rpc/handle?Act=...). It holds no rules: every reply comes from the script (see example.json),
 * and it prints every message it receives and every web call.
 *   script: { "connect": [messages], "answers": { key: [messages] }, "web": { Act or path: json body } }
 *   message: { "pt_class_name": { field: value, list: [ { record field: value } ] } }
 *   key: a received message's class name or hex id ("D016"), or either with ":action" for
 *        messages with an action field; the most particular key wins.
 *   A web call without Act is keyed by its path ("aut/getRechargeTop"). A web body's text
 *   "$TCP_PORT" becomes the game server's port; a call not in the script is answered 404 with
 *   no body.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using st.net.NetBase;

namespace GameServer
{
    public class Server
    {
        public int TcpPort;
        public int HttpPort;
        public ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        protected List<Pt> onConnect;
        protected Dictionary<string, List<Pt>> answers = new Dictionary<string, List<Pt>>();
        protected JsonObject web;
        protected TcpListener tcp;
        protected HttpListener http;
        protected List<MySocketNet> clients = new List<MySocketNet>();
        protected bool stopped;

        /// <summary>
        /// A message's fields, and its records' fields, as JSON; the members of Pt itself are left out.
        /// </summary>
        protected static JsonSerializerOptions json = new JsonSerializerOptions
        {
            IncludeFields = true,
            UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { LeaveOutPt } },
        };

        protected static void LeaveOutPt(JsonTypeInfo info)
        {
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                if (((MemberInfo)info.Properties[i].AttributeProvider).DeclaringType == typeof(Pt)) info.Properties.RemoveAt(i);
            }
        }

        /// <summary>
        /// dotnet run --project stubs/GameServer -- script.json [tcpPort] [httpPort]
        /// </summary>
        public static void Main(string[] args)
        {
            Server server = new Server();
            server.Start(File.ReadAllText(args[0]), args.Length > 1 ? int.Parse(args[1]) : 0, args.Length > 2 ? int.Parse(args[2]) : 0);
            Console.WriteLine("game server 127.0.0.1:" + server.TcpPort + ", web service http://127.0.0.1:" + server.HttpPort + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts both services from the script's JSON text; a port of 0 is picked free.
        /// </summary>
        public void Start(string script, int tcpPort, int httpPort)
        {
            JsonObject root = JsonNode.Parse(script).AsObject();
            onConnect = Messages(root["connect"]);
            if (root["answers"] != null)
            {
                foreach (KeyValuePair<string, JsonNode> answer in root["answers"].AsObject()) answers[answer.Key] = Messages(answer.Value);
            }
            web = root["web"] as JsonObject;
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            tcp.Start();
            TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            if (httpPort == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                httpPort = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            HttpPort = httpPort;
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
            http.Start();
            new Thread(AcceptClients) { IsBackground = true }.Start();
            new Thread(AnswerWeb) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            tcp.Stop();
            http.Close();
            lock (clients)
            {
                stopped = true;
                foreach (MySocketNet client in clients) client.Close();
            }
        }

        protected void Print(string line)
        {
            Lines.Enqueue(line);
            Console.WriteLine(line);
        }

        protected static List<Pt> Messages(JsonNode list)
        {
            List<Pt> messages = new List<Pt>();
            if (list == null) return messages;
            foreach (JsonNode message in list.AsArray())
            {
                foreach (KeyValuePair<string, JsonNode> pt in message.AsObject())
                {
                    Type type = Array.Find(typeof(Pt).Assembly.GetTypes(), t => t.Name == pt.Key && t.IsSubclassOf(typeof(Pt)));
                    if (type == null) throw new ArgumentException("no message class " + pt.Key);
                    messages.Add((Pt)pt.Value.Deserialize(type, json));
                }
            }
            return messages;
        }

        protected void AcceptClients()
        {
            try
            {
                while (true)
                {
                    MySocketNet client = new MySocketNet(tcp.AcceptTcpClient());
                    lock (clients)
                    {
                        // A client accepted while the server stops is closed with the others.
                        if (stopped) client.Close();
                        clients.Add(client);
                    }
                    new Thread(delegate() { Serve(client); }) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        protected void Serve(MySocketNet client)
        {
            Print("connected");
            Send(client, onConnect);
            foreach (ReceivedEventArgs e in client.received.GetConsumingEnumerable())
            {
                if (e.pt == null) continue;
                Print("recv " + e.pt.GetType().Name + " " + JsonSerializer.Serialize(e.pt, e.pt.GetType(), json));
                Send(client, Answer(e.pt));
            }
            Print("closed");
        }

        protected List<Pt> Answer(Pt pt)
        {
            string name = pt.GetType().Name;
            string hex = pt.Id.ToString("X4");
            FieldInfo action = pt.GetType().GetField("action");
            string[] keys = action == null ? new string[] { name, hex }
                : new string[] { name + ":" + action.GetValue(pt), hex + ":" + action.GetValue(pt), name, hex };
            foreach (string key in keys)
            {
                if (answers.ContainsKey(key)) return answers[key];
            }
            return null;
        }

        protected static void Send(MySocketNet client, List<Pt> messages)
        {
            if (messages == null) return;
            foreach (Pt pt in messages)
            {
                lock (pt) client.Send(pt);
            }
        }

        protected void AnswerWeb()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = http.GetContext();
                    string act = context.Request.QueryString["Act"] ?? context.Request.Url.AbsolutePath.Trim('/');
                    Print("web " + context.Request.Url.PathAndQuery);
                    JsonNode body = web == null ? null : web[act];
                    byte[] bytes = body == null ? new byte[0] : Encoding.UTF8.GetBytes(body.ToJsonString(json).Replace("$TCP_PORT", TcpPort.ToString()));
                    context.Response.StatusCode = body == null ? 404 : 200;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
