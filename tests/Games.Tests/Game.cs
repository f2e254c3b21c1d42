using System.IO;
using UnityEngine;

/// <summary>Starts the program as the host does and drives it between frames.</summary>
public static class Game
{
    public static void Start()
    {
        EngineLoop.Reset();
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
}
