// The tests' way into the game: starts it as the host does (scene table, build index, seed, invariant culture)
// with its own PlayerPrefs folder, and drives it with the host's commands.
using System;
using System.IO;
using System.Text;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    static string prefsFolder;
    static int lastSeed = 1;

    /// <summary>A fresh start: new empty PlayerPrefs folder, empty world, seeded Random, then build `scene`.</summary>
    public static void Start(int scene = 0, int seed = 1)
    {
        string previous = prefsFolder;
        prefsFolder = Path.Combine(Path.GetTempPath(), "game_tests_prefs_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(prefsFolder);
        lastSeed = seed;
        Boot(scene, seed);
        // The previous test's folder goes once the prefs have moved off it (what they had not yet written lands
        // there first); only folders this class made under the temp folder are removed.
        if (previous != null && Directory.Exists(previous))
        {
            try { Directory.Delete(previous, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }

    /// <summary>A restart of the program: the same PlayerPrefs folder, everything else new.</summary>
    public static void Restart(int scene = 0)
    {
        if (prefsFolder == null)
        {
            Start(scene);
            return;
        }
        Boot(scene, lastSeed);
    }

    static void Boot(int scene, int seed)
    {
        EngineHost.Reset();
        EngineHost.PrefsFolder = prefsFolder;
        Program.Setup(seed);
        EngineHost.LoadSceneNow(scene);
    }

    /// <summary>Runs each host command; their outputs, non-empty ones, one a line.</summary>
    public static string Run(params string[] commands)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string c in commands)
        {
            string output = Commands.Run(c);
            if (output.Length == 0) continue;
            if (sb.Length > 0) sb.Append('\n');
            sb.Append(output);
        }
        return sb.ToString();
    }

    /// <summary>The first live component of T, one on an active object first.</summary>
    /// <summary>Fails when a command's output reports an error (the host's or a script's exception).</summary>
    public static void NoErrors(string output)
    {
        Xunit.Assert.DoesNotContain("error:", output);
    }

    public static T Find<T>() where T : Component
    {
        T inactive = null;
        foreach (GameObject go in EngineHost.AllObjects())
        {
            foreach (T c in go.GetComponents<T>())
            {
                if (go.activeInHierarchy) return c;
                if (inactive == null) inactive = c;
            }
        }
        return inactive;
    }
}
