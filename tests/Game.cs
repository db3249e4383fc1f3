/*
 * Each test object captures console output in a buffer, wipes stored prefs, puts the dog index
 * back to 0 and starts the host before the test body runs. Helpers look up scene objects by name
 * and read their text, activity or stored integers. Printed counts only whole lines that match
 * exactly. Race and Cross build on Run to enter a race and send finish-line touches.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game on New_Menu with fresh PlayerPrefs and drives it through the host's commands.
/// </summary>
public abstract class Game
{
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        PlayerSelection_Script.BIKEIndex = 0;
        Host.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static GameObject Get(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static string Text(string name)
    {
        return Get(name).GetComponent<Text>().text;
    }

    protected static bool Active(string name)
    {
        return Get(name).activeInHierarchy;
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected int Printed(string line)
    {
        return output.ToString().Split(Environment.NewLine).Count(l => l == line);
    }

    protected static void Race(string mode = "QuickRace")
    {
        Run("click LevelSelection " + mode);
        if (mode != "QuickRace") Run("click Menu BtnController Play");
        // The 2.2 s wait covers the loading step, which switches level between 1.9 and 2.1 s.
        Run("click DogSelection BtnController Inventory", "wait 2.2");
    }

    protected static void Cross(string dog, int times = 1)
    {
        for (int i = 0; i < times; i++) Run("touch FinishPoint " + dog);
    }
}
