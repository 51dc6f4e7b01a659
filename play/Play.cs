// The start: loads a scene, runs its frames on the stand-in for the Unity engine and prints what
// the screen shows, fed by commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Play
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(Scene(args.Length > 0 ? args[0] : "0"));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>A build index when the text is a number, else a scene name.</summary>
    static object Scene(string nameOrIndex)
    {
        return int.TryParse(nameOrIndex, out int index) ? index : nameOrIndex;
    }

    /// <summary>Carries out one command: click, type, axis, key, wait, show or load.</summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string[] pair = rest.Split(' ', 2);
        switch (words[0])
        {
            case "click": Engine.Click(rest); break;
            case "type": Engine.Type(pair[0], pair.Length > 1 ? pair[1] : ""); break;
            case "axis": Engine.SetAxis(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture)); break;
            case "key": Engine.Press(rest); break;
            case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "show":
                GameObject shown = GameObject.Find(rest);
                Engine.Out(rest + " " + (shown ? shown.transform.position.ToString() : "gone"));
                break;
            case "load": Engine.Load(Scene(rest)); break;
            case "": break;
            default: Engine.Out("unknown command " + words[0]); break;
        }
    }

    /// <summary>Runs the frames of that many seconds, then prints what the last one showed.</summary>
    static void Wait(float seconds)
    {
        for (int n = (int)Math.Round(seconds / 0.02); n > 0 && !Engine.quit; n--)
            Engine.Frame();
        Engine.Out("scene " + Engine.scene);
        foreach (var drawn in Engine.Drawn)
            Engine.Out(drawn.Line);
    }
}
