/*
 * The start, doing the engine's part: makes the UI root (UIRoot with UIMng, the UI camera) and the
 * GameCenter object, then runs frames, reading screen-and-touch commands between them until quit.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();
        Run(lines, Console.Out, true);
        return 0;
    }

    /// <summary>Makes the scene the game starts in.</summary>
    public static void Boot()
    {
        GameObject root = new GameObject("UIRoot");
        root.AddComponent<UIRoot>();
        GameObject cam = new GameObject("Camera");
        cam.transform.parent = root.transform;
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        UIMng mng = root.AddComponent<UIMng>();
        mng.uIRoot = root;
        new GameObject("GameCenter").AddComponent<GameCenter>();
    }

    /// <summary>Boots, then runs frames; between frames runs the commands that have come in.</summary>
    public static void Run(BlockingCollection<string> lines, TextWriter output, bool realTime)
    {
        Boot();
        while (!EngineLoop.QuitRequested)
        {
            EngineLoop.RunFrame();
            string line;
            while (!EngineLoop.QuitRequested && lines.TryTake(out line))
            {
                if (!UIConsole.Execute(line.Trim(), output)) return;
            }
            if (lines.IsCompleted && lines.Count == 0) return;
            if (realTime) Thread.Sleep((int)(EngineLoop.FrameStep * 1000));
        }
    }
}
