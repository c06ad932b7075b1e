// The start: plays the engine's part (loads the boot scene, runs frames, delivers the lines typed on
// standard input as the engine would) and no more. Lines: send <path> <[Script.]method> [arg],
// click <path>, tap <path>, hold <path>, release, drag <path> <x> <y>, trigger <path> <path>,
// type <path> <text>, key <KeyCode>, wait <seconds>, show <path>, quit. Quote a path that holds
// spaces; "name[n]" in a path is the n-th (from 0) of the objects of that name.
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
        Frame();
        Console.WriteLine("ready: scene " + Host.LoadedScene + ", save in " + data);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            if (words.Count == 0) continue;
            var arg = words.Count > 1 ? words[1] : "";
            var onObject = words[0] is "send" or "click" or "tap" or "hold" or "drag" or "trigger" or "type" or "show";
            var go = onObject ? Host.Find(arg) : null;
            if (onObject && go == null) { Console.WriteLine("no object " + arg); continue; }
            var other = words[0] == "trigger" && words.Count > 2 ? Host.Find(words[2]) : null;
            if (words[0] == "trigger" && other == null) { Console.WriteLine("no object " + (words.Count > 2 ? words[2] : "")); continue; }
            switch (words[0])
            {
                case "send":
                    // The store's answer is the Android side's: its stand-in answers every purchase unpaid.
                    if (words[2].Split('.').Last() == "paycallback") { Console.WriteLine("refused: the store answers unpaid; only a test's own call pays"); break; }
                    if (!Host.Message(go, words[2], words.Count > 3 ? words[3] : null)) Console.WriteLine("no method " + words[2] + " on " + arg);
                    Frame();
                    break;
                case "click": if (Host.Click(go)) Frame(); else Console.WriteLine(arg + " is hidden: no click"); break;
                case "tap": Host.Tap(go); Frame(); break;
                case "hold": Host.Hold(go); Frame(); break;
                case "release": Host.Release(); Frame(); break;
                case "drag": Host.Drag(go, new Vector2(Number(words[2]), Number(words[3]))); Frame(); break;
                case "trigger": if (Host.Trigger(go, other)) Frame(); else Console.WriteLine("no contact: both must be active with their colliders on"); break;
                case "type": go.GetComponent<InputField>().text = words.Count > 2 ? words[2] : ""; Frame(); break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Frame(); break;
                case "wait": Host.Run(Number(arg)); break;
                case "show": Console.WriteLine(arg + ": " + Host.Describe(go)); break;
                case "quit": return;
                default: Console.WriteLine("unknown: " + words[0]); break;
            }
        }
    }

    /// <summary>A frame; after one that loaded a scene, one more, so the new scene's Start runs before any input.</summary>
    static void Frame() { if (Host.Step()) Host.Step(); }
    static float Number(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
}
