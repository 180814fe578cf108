// Starts the game as the start does, on empty PlayerPrefs, and keeps what it prints.
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static readonly StringBuilder Log = new StringBuilder();

    /// <summary>Opens the scene at the build index, with empty PlayerPrefs unless keepPrefs.</summary>
    public static void Start(int buildIndex, bool keepPrefs = false)
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "dino-tests");
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        Log.Clear();
        Engine.Output = s => Log.AppendLine(s);
        Host.Start(buildIndex);
    }

    /// <summary>Runs typed commands, one a line, as the start reads them.</summary>
    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Command(line);
    }

    public static T Find<T>(string name) { return Host.Find(name).GetComponent<T>(); }
}
