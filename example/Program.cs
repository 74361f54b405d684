// The start: plays the Unity host's part. It loads the main menu, then reads commands from standard
// input and after each prints the scene and what its last frame drew.
using System;
using System.Globalization;
using UnityEngine;

// The two frames let each behaviour run Start, Update and OnGUI before the first Print, so the
// menu's buttons can be clicked by name.
Scenes.Register();
PlayerLoop.Load("predMenu");
PlayerLoop.Frames(2);
Print();
string line;
while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1].Trim() : "";
    string[] xy = rest.Split(' ');
    int frames = 2;
    // Coordinates are used only when the rest is exactly two invariant-culture numbers: "click 640
    // 360" clicks a point, while "click play" or "click 5" looks up a button by name.
    bool point = xy.Length == 2 && float.TryParse(xy[0], CultureInfo.InvariantCulture, out _) && float.TryParse(xy[1], CultureInfo.InvariantCulture, out _);
    try
    {
        switch (words[0])
        {
            case "click" when point: PlayerLoop.Click(Number(xy[0]), Number(xy[1])); break;
            case "click": PlayerLoop.Click(rest); break;
            case "hold" when point: PlayerLoop.Hold(Number(xy[0]), Number(xy[1])); break;
            case "hold": PlayerLoop.Hold(rest); break;
            case "release": PlayerLoop.Release(); break;
            case "key": PlayerLoop.Press(Enum.Parse<KeyCode>(rest)); break;
            case "tilt": PlayerLoop.Tilt(Number(rest)); break;
            // A frame is 1/60 s, so "wait 1.5" runs 90 frames; "wait 0.01" truncates to 0, and
            // Print then shows the previous frame again.
            case "wait": frames = (int)(Number(rest) * 60); break;
            // quit ends the top-level program at once, without running more frames.
            case "quit": return;
            default:
                Console.WriteLine("commands: click X Y | click NAME, hold X Y | hold NAME, release, key Escape, tilt X, wait SECONDS, quit");
                // continue skips Frames and Print, so an unknown command prints only the help
                // line.
                continue;
        }
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException)
    {
        Console.WriteLine(e.Message);
        // An unknown button name or key, or text that is not a number, prints the message and runs
        // no frames.
        continue;
    }
    PlayerLoop.Frames(frames);
    Print();
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Print()
{
    Console.WriteLine("scene " + PlayerLoop.scene);
    foreach (Drawn d in PlayerLoop.drawn)
        Console.WriteLine($"  {d.kind} \"{d.text}\" {d.style} ({d.rect.x:0.#}, {d.rect.y:0.#}, {d.rect.width:0.#}, {d.rect.height:0.#})");
}
