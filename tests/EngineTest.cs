using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with nothing loaded, no settings and no save, in a folder of the tests' own,
/// and with the program's output kept in Output.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected const int NoEventSeed = 2;
    protected const int ColdEventSeed = 16;

    static EngineTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
    }

    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected EngineTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Unload();
        PlayerPrefs.DeleteAll();
        File.Delete(ConstData.SAVE_FILE_PATH);
        Console.SetOut(Output);
    }

    public virtual void Dispose() => Console.SetOut(console);

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    protected static void Wait(float seconds) => Host.Frames((int)Math.Round(seconds / Host.FrameTime));
    protected static string Text(string path) => Host.Find(path).GetComponent<Text>().text;
    protected static bool Shown(string path) => Host.Find(path) != null;
}
