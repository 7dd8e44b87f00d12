// The start: plays the engine's part, running frames at 60 a second of game time and taking a
// player's keys, clicks and button presses as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float frameTime = 1f / 60;

    public static void Main(string[] args)
    {
        if (!Start(args.Length > 0 ? args[0] : "MainMenu")) return;
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Builds the named scene and runs its first frame, as the engine draws it before the player
    /// acts; false, with the scenes named, where there is none.</summary>
    public static bool Start(string scene)
    {
        Scenes.Register();
        if (!Engine.scenes.ContainsKey(scene))
        {
            Console.WriteLine("No scene named " + scene + "; the scenes are " + string.Join(", ", Engine.scenes.Keys));
            return false;
        }
        Engine.Load(scene);
        Engine.Frame(frameTime);
        return true;
    }

    /// <summary>Runs one command; key, click, drag and press then run one frame.</summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "key":
                    Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                    break;
                case "click":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    Input.mouseDown[0] = Input.mouseHeld[0] = true;
                    break;
                case "drag":
                    Input.mouseHeld[1] = true;
                    Input.mouseX = Number(words[1]);
                    break;
                case "press":
                    (GameObject.Find(words[1])?.GetComponent<Button>()
                        ?? throw new ArgumentException("no button on an object named " + words[1])).onClick.Invoke();
                    break;
                case "wait":
                    for (int frames = (int)Math.Round(Number(words[1]) / frameTime); frames > 0 && !Engine.quit; frames--)
                        Engine.Frame(frameTime);
                    return;
                case "show":
                    Show();
                    return;
                default:
                    Console.WriteLine("Commands: key NAME, click X Y, drag DX, press NAME, wait SECONDS, show");
                    return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Cannot do '" + command + "': " + e.Message);
            return;
        }
        Engine.Frame(frameTime);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Prints the screen as text: an object a line, with what it shows.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.sceneName);
        foreach (GameObject go in Engine.objects)
        {
            string line = go.name + " " + go.transform.position + (go.activeSelf ? "" : " inactive");
            if (go.GetComponent<Text>() is Text text) line += " text \"" + text.text + "\"";
            if (go.GetComponent<Image>() is Image image) line += FormattableString.Invariant($" fill {image.fillAmount:F3} colour {image.color}");
            if (go.transform is RectTransform panel) line += panel.localScale.x == 0 ? " hidden" : " shown";
            if (go.GetComponent<Light>() is Light light) line += FormattableString.Invariant($" light {light.intensity}");
            if (go.GetComponent<ParticleSystem>() is ParticleSystem particles) line += particles.isPlaying ? " particles playing" : " particles stopped";
            if (go.GetComponent<MeshFilter>() is MeshFilter filter)
                line += FormattableString.Invariant($" mesh radius {filter.mesh.vertices.Max(v => v.magnitude):F2}");
            Console.WriteLine(line);
        }
    }
}
