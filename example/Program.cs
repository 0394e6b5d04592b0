// The host: starts at the splash, reads one command a line (wait S, key K, click NAME) and prints
// the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Host.Load("Splash");
Print();
string line;
// Stops when the game quits or the input ends, so a piped list of commands ends the run.
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    // Splits at the first space only: "click Main Menu Pop Up" gives the command click and the
    // whole name, spaces kept.
    var words = line.Trim().Split(' ', 2);
    var argument = words.Length > 1 ? words[1].Trim() : "";
    switch (words[0])
    {
        // Invariant culture, so "0.5" reads as half a second whatever the machine's locale.
        case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
            Host.Run(seconds);
            break;
        // Enum.TryParse also accepts numbers such as "7"; IsDefined turns away those that name no
        // key.
        case "key" when Enum.TryParse(argument, out KeyCode key) && Enum.IsDefined(key):
            Host.Tap(key);
            // A tap or click only takes effect in the next frame, so one frame runs here before
            // printing.
            Host.Frame();
            break;
        case "click" when Host.Find(argument) is GameObject target:
            Host.Click(target);
            Host.Frame();
            break;
        default:
            Console.WriteLine("unknown command, key or name: " + line);
            // Skips the print, as nothing ran.
            continue;
    }
    Print();
}

static void Print()
{
    Console.WriteLine("== " + Host.scene + (Host.quit ? " (quit)" : ""));
    foreach (var shown in Host.Active())
    {
        var transform = shown.transform;
        var parts = new List<string> { shown.name, FormattableString.Invariant($"at {transform.position.x:0.##},{transform.position.y:0.##}") };
        if (transform.eulerAngles.z != 0)
        {
            parts.Add("turned " + transform.eulerAngles.z);
        }
        parts.AddRange(shown.GetComponents<TextMesh>().Select(t => "text " + t.text));
        parts.AddRange(shown.GetComponents<Image>().Select(i => "sprite " + i.sprite?.name));
        parts.AddRange(shown.GetComponents<Button>().Where(b => !b.interactable).Select(b => "locked"));
        parts.AddRange(shown.GetComponents<Animator>().SelectMany(a => a.parameters).Select(p => p.Key + "=" + p.Value));
        // Only sources that play and are not muted are listed, so muted sound shows nothing.
        parts.AddRange(shown.GetComponents<AudioSource>().Where(a => a.isPlaying && !a.mute).Select(a => "plays " + a.clip?.name));
        Console.WriteLine("  " + string.Join("  ", parts));
    }
}
