/*
 * Start resets the statics the tests read, zeroes the input axes and points PlayerPrefs at one
 * temp file. It then routes Engine.Out into a list and loads the named scene. Run feeds each
 * command to Play.Run and returns only what those commands printed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game from play's scenes with fresh values and runs play's commands.</summary>
public static class Game
{
    /// <summary>
    /// Each Run clears this list first, so it holds only the latest Run's output.
    /// </summary>
    static readonly List<string> printed = new List<string>();

    public static void Start(string scene)
    {
        Hellion.punkty = 0;
        Hellion.waluta = 0;
        Hellion.proba = 3;
        Hellion.zycia = 100;
        Menu.aktualnyLewel = 0;
        Przegrana.wymaganePunkty = 0;
        Time.timeScale = 1;
        Engine.quit = false;
        Engine.now = 0;
        foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y", "Fire1", "Fire2" })
            Engine.SetAxis(axis, 0);
        // Every test shares this one file, so save tests delete it first.
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "hellion-test-prefs.txt");
        Engine.Out = printed.Add;
        Scenes.Register();
        Run("load " + scene);
    }

    /// <summary>What the commands printed.</summary>
    public static List<string> Run(params string[] commands)
    {
        printed.Clear();
        foreach (string command in commands)
            Play.Run(command);
        // A copy is returned because the next Run clears the shared list.
        return new List<string>(printed);
    }

    /// <summary>The scene's live objects with that name.</summary>
    public static GameObject[] All(string name)
    {
        return ((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).Where(o => o.name == name).ToArray();
    }
}
