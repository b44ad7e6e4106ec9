// The start: does the host's part. It registers the level builders, runs the frames and turns typed commands
// into taps and keys, printing what the game prints and, on `look`, what the screen shows.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (Array.IndexOf(args, "--android") >= 0) Engine.Platform = RuntimePlatform.Android;
        Engine.PrefsFile = "playerprefs.txt";
        Levels.Register();
        Engine.Load("Intro");
        Engine.Frame();
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Run(line.Trim())) break;
        }
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "quit":
                return false;
            case "tap":
                if (rest.Length == 0) Engine.Tap();
                else Tap(rest);
                break;
            case "key":
                Engine.Key(rest);
                break;
            case "type":
                Engine.Type(rest);
                break;
            case "scroll":
            case "drag":
            case "wait":
                if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float n))
                    Console.WriteLine(words[0] + " needs a number");
                else if (words[0] == "scroll") Engine.Scroll(n);
                else if (words[0] == "drag") Engine.Drag(n);
                else Engine.Wait(n);
                break;
            case "look":
                Console.Write(Engine.Look());
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    /// <summary>"tap NAME N" taps the nth thing named NAME; a name may hold spaces, and may end in a number.</summary>
    static void Tap(string rest)
    {
        int space = rest.LastIndexOf(' ');
        if (Engine.Tap(rest)) return;
        if (space > 0 && int.TryParse(rest.Substring(space + 1), out int n) && Engine.Tap(rest.Substring(0, space), n)) return;
        Console.WriteLine("nothing named " + rest);
    }
}
