// Stand-in for the Unity engine, not Unity: time, input, platform, screen, log, saved preferences,
// resources and scene loading, holding only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Backspace, Return, Escape, Space, Mouse0 }

    public static class Input
    {
        internal static bool mouseDown, mouseHeld;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKeyDown => mouseDown || keysDown.Count > 0;
        /// <summary>
        /// Only button 0 ever reads as pressed here, while Unity also reports the other mouse
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public enum RuntimePlatform { WindowsEditor, Android }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>
    /// The platform is fixed to Android in this stub, while Unity reports the platform it actually
    /// runs on.
    /// </summary>
    public static class Application
    {
        /// <summary>The game was built for Android; its editor paths grant purchases for nothing.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string persistentDataPath { get; internal set; } = ".";
        /// <summary>
        /// This only sets a flag and logs, while Unity closes the player.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; Host.Log("[app] Quit"); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 unless the host changes it, while Unity reports the
        /// real screen.
        /// </summary>
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log(message?.ToString());
    }

    /// <summary>Kept in a file in Application.persistentDataPath, written on Save and on each Set.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Load()
        {
            values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
        }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
        /// <summary>
        /// Each Set writes the whole file at once, while Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set(string key, object v) { values[key] = JsonSerializer.SerializeToElement(v); Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? (int)v.GetDouble() : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
    }

    public class TextAsset : Object
    {
        readonly string text;
        public TextAsset(string text) { this.text = text; }
        public override string ToString() => text;
    }

    public class AsyncOperation : YieldInstruction { }

    /// <summary>The host's prefab of that name when it has one, else a blank asset.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Loading a TextAsset gives null here for any path, while Unity returns the asset stored
        /// at that path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => Host.LoadAsset(path, systemTypeInstance);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}

namespace UnityEngine.Networking
{
    internal class NetworkingNamespace { }
}
