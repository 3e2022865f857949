// The start: builds a scene (Splash unless another is named), runs its frames and reads commands, one a
// line, from standard input: tap NAME, press NAME, wait SECONDS, show [NAME], quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.RegisterAll();
Engine.LoadScene(args.Length > 0 ? args[0] : "Splash");
Engine.Frame();
string line;
while (!Engine.quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    string arg = words.Length > 1 ? words[1].Trim() : null;
    switch (words[0])
    {
        case "tap" when arg != null: Engine.Tap(arg); Engine.Frame(); break;
        case "press" when arg != null: Engine.Press(arg); Engine.Frame(); break;
        case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds): Engine.Run(seconds); break;
        case "show": Console.Write(Engine.Describe(arg)); break;
        case "quit": Application.Quit(); break;
        default: Console.WriteLine("commands: tap NAME, press NAME, wait SECONDS, show [NAME], quit"); break;
    }
}
if (!Engine.quitting) Application.Quit();
