using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty world with no stored values, and keeps what the game prints.
/// </summary>
public abstract class World : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected World()
    {
        Engine.Reset();
        Engine.Levels.Clear();
        Options.Reset();
        Score.Reset();
        Profile.Clear();
        LayerMask.Names[8] = "Button";
        LayerMask.Names[9] = "NoteButton";
        Console.SetOut(output);
    }

    /// <summary>Starts at a level of the example, as the program does.</summary>
    protected void Start(string level, bool android = false)
    {
        if (android) Engine.Platform = RuntimePlatform.Android;
        Levels.Register();
        Open(level);
    }

    /// <summary>Loads a level and runs its first frame, as the frames after a tap that loads it do.</summary>
    protected void Open(string level)
    {
        Engine.Load(level);
        Engine.Frame();
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
