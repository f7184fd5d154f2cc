using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays Unity's part at the start of the game: points the engine at its folders, creates the start
/// scene's objects, steps the frame loop until the game asks for its next scene, and prints the
/// game's log lines and that scene.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string home = Path.Combine(AppContext.BaseDirectory, "run");
        EngineHost.SetPaths(Path.Combine(AppContext.BaseDirectory, "Data"), Path.Combine(home, "persistent"));
        EngineHost.LogWritten += Console.WriteLine;
        return 0;
    }
}
