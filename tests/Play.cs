using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Level 0 driven through the example's host and commands, as a player drives it.</summary>
public class Play
{
    // Screen points (y down) of the menus' buttons at 1280x720.
    public const string CabinMenu = "click 640 49", RangeMenu = "click 680 49", Reload = "click 946 582";
    public const string Right = "click 873 367", Centre = "click 640 367", Left = "click 406 367";

    readonly Host host = new Host();
    public readonly string StartLog;

    public Play(int? processors = null)
    {
        StartLog = host.Start();
        Engine.ProcessorCount = processors;
    }

    public string Do(params string[] commands) { return string.Concat(commands.Select(host.Run)); }

    /// <summary>Chooses the weapon in the cabin and opens range 1 or 2 from the cabin menu.</summary>
    public string Range(string weapon, int level)
    {
        return Do("wait 0.2", "click " + weapon, CabinMenu, level == 1 ? Right : Left, "wait 0.1");
    }

    public static GameObject O(string name) { return Engine.Objects.Last(o => o.name == name); }

    public static T C<T>(string name) where T : Component { return O(name).GetComponent<T>(); }

    public static bool Active(string name) { return O(name).activeInHierarchy; }

    public static bool Shown(string text) { return GUI.drawn.Any(e => e.text == text); }

    public static Rect Drawn(string text) { return GUI.drawn.Last(e => e.text == text).rect; }

    public static int Count(string log, string line) { return log.Split('\n').Count(l => l == line); }

    public static void Near(float expected, float actual, float within = 0.01f) { Assert.InRange(actual, expected - within, expected + within); }
}
