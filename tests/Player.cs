using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// The scenes and the engine's stand-in are shared by all, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as a player would: typed commands in, the printed screen and log out.</summary>
static class Player
{
    public static void Start(string scene, int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        Program.Start(scene);
    }

    /// <summary>Runs the commands and gives back all that they printed.</summary>
    public static string Do(params string[] commands) => Printed(() =>
    {
        foreach (string command in commands) Program.Run(command);
    });

    /// <summary>Runs the action and gives back all that it printed.</summary>
    public static string Printed(Action action)
    {
        TextWriter screen = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(screen);
        }
        return output.ToString();
    }

    /// <summary>What `show` prints for the first object of that name, without the name.</summary>
    public static string Shown(string name) =>
        Do("show").Split('\n').Select(line => line.TrimEnd('\r')).FirstOrDefault(line => line.StartsWith(name + " "))?.Substring(name.Length + 1);

    public static string Text(string name) => Shown(name).Split('"')[1];

    public static int Count(string name) => Do("show").Split('\n').Count(line => line.StartsWith(name + " "));

    public static float[] Position(string name) =>
        Shown(name).Split(')')[0].Trim('(').Split(", ").Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
}
