// The start: plays the engine's part (loads the boot scene, runs frames, delivers the lines typed on
// standard input as the engine would) and no more. Lines: send <path> <method> [arg], click <path>,
// tap <path>, key <KeyCode>, wait <seconds>, show <path>, quit. Quote a path that holds spaces.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        var data = Environment.GetEnvironmentVariable("CATGAME_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "catgame");
        Host.Init(data);
        Scenes.Register();
        Host.LoadScene(Scenes.Boot);
        Host.Step();
        Console.WriteLine("ready: scene " + Host.LoadedScene + ", save in " + data);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            if (words.Count == 0) continue;
            var arg = words.Count > 1 ? words[1] : "";
            var onObject = words[0] is "send" or "click" or "tap" or "show";
            var go = onObject ? Host.Find(arg) : null;
            if (onObject && go == null) { Console.WriteLine("no object " + arg); continue; }
            switch (words[0])
            {
                case "send": go.SendMessage(words[2], words.Count > 3 ? words[3] : null); Host.Step(); break;
                case "click": go.GetComponent<Button>().onClick.Invoke(); Host.Step(); break;
                case "tap": Host.Tap(go); Host.Step(); break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Host.Step(); break;
                case "wait": Host.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Console.WriteLine(arg + ": " + Host.Describe(go)); break;
                case "quit": return;
                default: Console.WriteLine("unknown: " + words[0]); break;
            }
        }
    }
}
