// Stand-in for the Unity player's window (not Unity itself): a console that runs the game in real time
// at 30 frames a second, reads one command a line from standard input and prints what changed on screen.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    const string Help = "commands: click PATH | type PATH TEXT | slide PATH VALUE | toggle PATH | key Escape | pause | resume | wait SECONDS | show | quit";

    /// <summary>Standard input as the game sees it: lines read in the background, handed out in order.</summary>
    sealed class LineQueue : TextReader
    {
        public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
        public override string ReadLine()
        {
            string line;
            return Lines.TryTake(out line, Timeout.Infinite) ? line : null;
        }
    }

    public static int Main(string[] args)
    {
        string dataPath = null;
        for (int i = 0; i + 1 < args.Length; i++) { if (args[i] == "--data") { dataPath = args[i + 1]; } }
        var input = new LineQueue();
        var stdin = Console.In;
        new Thread(() => {
            string line;
            while ((line = stdin.ReadLine()) != null) { input.Lines.Add(line); }
            input.Lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        Console.SetIn(input);
        Console.WriteLine(Help);

        Game.Start(dataPath);
        var shown = Game.Screen();
        Player.SceneUnloading += () => shown = PrintChanges(shown);
        string scene = null;
        var clock = Stopwatch.StartNew();
        double next = 0, waitUntil = 0;
        bool paused = false; // a paused app runs no frames until it is resumed
        while (true) {
            double now = clock.Elapsed.TotalSeconds;
            if (now < next) { Thread.Sleep(TimeSpan.FromSeconds(next - now)); }
            next += Game.FrameTime;
            // Each frame is given the fixed FrameTime, even when the loop runs late and catches up
            // without sleeping. In Unity, deltaTime follows the real time a frame took.
            if (!paused) { Player.Frame(Game.FrameTime); }
            if (Player.SceneName != scene) {
                scene = Player.SceneName;
                Console.WriteLine("== scene " + scene);
            }
            if (Player.QuitRequested) { break; }
            if (clock.Elapsed.TotalSeconds < waitUntil) { continue; }
            if (waitUntil > 0) { waitUntil = 0; shown = PrintChanges(shown); }
            string line;
            if (!input.Lines.TryTake(out line)) {
                if (input.Lines.IsCompleted) { break; }
                continue;
            }
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : "";
            string said = null;
            switch (words[0]) {
                case "": break;
                case "click": said = Game.Click(rest); break;
                case "type":
                    int sp = rest.IndexOf(' ');
                    said = sp < 0 ? Game.Type(rest, "") : Game.Type(rest.Substring(0, sp), rest.Substring(sp + 1));
                    break;
                case "slide":
                    int at = rest.LastIndexOf(' ');
                    float value;
                    said = at < 0 || !float.TryParse(rest.Substring(at + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                        ? "slide PATH VALUE" : Game.Slide(rest.Substring(0, at), value);
                    break;
                case "toggle": said = Game.Toggle(rest); break;
                case "key":
                    KeyCode key;
                    if (Enum.TryParse(rest, out key)) { Input.Release(key); } else { said = "unknown key " + rest; }
                    break;
                case "pause": Game.Pause(paused = true); break;
                case "resume": Game.Pause(paused = false); break;
                case "wait":
                    double seconds;
                    if (double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { waitUntil = clock.Elapsed.TotalSeconds + seconds; } else { said = "wait SECONDS"; }
                    break;
                case "show":
                    shown = Game.Screen();
                    foreach (var l in shown) { Console.WriteLine(l); }
                    continue;
                case "quit": Player.QuitRequested = true; break;
                default: said = Help; break;
            }
            if (said != null) { Console.WriteLine(said); }
            if (waitUntil == 0) { shown = PrintChanges(shown); }
        }
        Game.Quit();
        PrintChanges(shown);
        return 0;
    }

    /// <summary>Prints the screen lines that are new since the last print.</summary>
    static System.Collections.Generic.List<string> PrintChanges(System.Collections.Generic.List<string> shown)
    {
        var screen = Game.Screen();
        foreach (var l in screen.Except(shown)) { Console.WriteLine("  " + l); }
        return screen;
    }
}
