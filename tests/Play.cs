using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level of the example on stored settings and plays typed commands as a player would,
/// returning what they print.
/// </summary>
public static class Play
{
    private static string prefsFile;

    public static string Start(int level, params string[] settings)
    {
        prefsFile = Path.GetTempFileName();
        File.WriteAllLines(prefsFile, settings);
        PlayerPrefs.Open(prefsFile);
        return Printed(() => Program.Start(level));
    }

    public static string Run(params string[] commands)
    {
        return Printed(() => Array.ForEach(commands, Program.Command));
    }

    public static string Saved()
    {
        return File.ReadAllText(prefsFile);
    }

    /// <summary>
    /// The printed line of the named object, or null.
    /// </summary>
    public static string Line(string output, string name)
    {
        return Array.Find(output.Split('\n'), line => line.StartsWith("  " + name + " "));
    }

    public static Pointer Pointer()
    {
        return GameObject.Find("pointer").GetComponent<Pointer>();
    }

    /// <summary>
    /// Waits until the pointer is over the quarter of its own colour, then taps.
    /// </summary>
    public static string HitOwnColour()
    {
        Pointer pointer = Pointer();
        for (int frame = 0; frame < 2000 && !new bool[] { pointer.IsOnYellow, pointer.IsOnRed, pointer.IsOnBlue, pointer.IsOnPurple }[pointer.CurrentPointerSpriteIndex]; frame++)
        {
            Engine.Frame();
        }
        return Run("tap 240 400");
    }

    private static string Printed(Action action)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }
}
