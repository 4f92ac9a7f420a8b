// The host stands in for the engine's player: it starts the game at build index 0 and runs frames on typed
// commands (Commands.cs); its scene table (SceneTable.cs, Scenes/) stands in for the engine's scene files.
//   dotnet run --project host [-- [--seed N] [FILE]]   commands from FILE, else one a line on standard input
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string file = null;
        int seed = Environment.TickCount;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out seed))
                i++;
            else if (args[i] == "--seed")
            {
                Console.Error.WriteLine("usage: Host [--seed N] [FILE]");
                return 2;
            }
            else
                file = args[i];
        }

        TextReader input;
        try { input = file == null ? Console.In : new StreamReader(file); }
        catch (Exception e)
        {
            Console.Error.WriteLine("cannot read " + file + ": " + e.Message);
            return 2;
        }

        Setup(seed);
        string boot = Commands.Run("scene 0");
        if (boot.Length > 0) Console.WriteLine(boot);

        string line;
        while ((line = input.ReadLine()) != null)
        {
            string output = Commands.Run(line);
            bool quit = output.EndsWith(Commands.QuitMarker);
            if (quit) output = output.Substring(0, output.Length - Commands.QuitMarker.Length).TrimEnd('\n');
            if (output.Length > 0) Console.WriteLine(output);
            if (quit) break;
            if (EngineHost.QuitRequested)
            {
                // The game asked to close (Application.Quit): what the engine's player does on closing.
                EngineHost.Quit();
                break;
            }
        }
        return 0;
    }

    /// <summary>What every start does, the host's and the tests' (World): numbers in the invariant culture,
    /// Random seeded, the scene table building the scenes the engine loads.</summary>
    public static void Setup(int seed)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        UnityEngine.Random.InitState(seed);
        EngineHost.SceneBuilder = SceneTable.Build;
    }
}
