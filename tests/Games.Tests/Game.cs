using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Starts the program as the host does and drives it between frames.</summary>
public static class Game
{
    /// <summary>Ends the previous game: its windows close as the game closes them, so their handlers
    /// leave the managers, the kept bag is emptied, then the scene is emptied.</summary>
    public static void Reset()
    {
        if (GameCenter.uIMng != null)
            foreach (GUIBase wnd in GameCenter.uIMng.GetComponentsInChildren<GUIBase>())
                if (wnd.gameObject.activeSelf) wnd.CloseUI();
        // the bag manager is kept for the next main player, and its bag until the new bag comes
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.BackPackDictionary.Clear();
            GameCenter.inventoryMng.EquipDictionary.Clear();
        }
        EngineLoop.Reset();
    }

    public static void Start()
    {
        Reset();
        Program.Boot();
        Frames(2);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame();
    }

    /// <summary>Runs a console command (show, click, type) and returns what it printed.</summary>
    public static string Do(string line)
    {
        StringWriter output = new StringWriter();
        UIConsole.Execute(line, output);
        EngineLoop.RunFrame();
        return output.ToString();
    }

    /// <summary>Starts the server stand-in on free ports with the script, boots, and connects to it.</summary>
    public static GameServer.Server StartWithServer(string script)
    {
        GameServer.Server server = new GameServer.Server();
        server.Start(script, 0, 0);
        Start();
        NetMsgMng.ConnectServer("127.0.0.1", server.TcpPort, NetMsgMng.ConnectServerType.GAME_SERVER);
        return server;
    }

    /// <summary>Runs frames until done holds; fails after the given milliseconds.</summary>
    public static void Until(Func<bool> done, int ms = 10000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
            Frames(1);
            Thread.Sleep(2);
        }
    }

    /// <summary>Whether the server stand-in printed a received message of that class holding every part.</summary>
    public static bool Received(GameServer.Server server, string name, params string[] parts)
    {
        return server.Lines.Any(l => l.StartsWith("recv " + name + " ") && parts.All(l.Contains));
    }
}
