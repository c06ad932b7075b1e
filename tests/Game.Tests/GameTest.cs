// Shared set-up for the tests: a fresh save folder and scene per test, the host's own scene table
// (example/Scenes.cs), and the engine events a test delivers as the engine or the Android side would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "catgame-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Init(dir, 1);
        Host.Output = null;
        Scenes.Register();
    }

    public void Dispose()
    {
        Assert.Empty(Host.Errors);
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    protected static void Boot() { Host.LoadScene(Scenes.Boot); Host.Step(); }
    /// <summary>A new player: the start screen, the cat choice, then the main scene.</summary>
    protected static void NewCat() { Boot(); Send("Loader", "start_game"); Click("Canvas/Select/Buy"); }

    /// <summary>A returning player at that guide step: the fresh save of the cat choice and the gift box taken just now, then the main scene.</summary>
    protected static void Returning(int step = 50, Action<int> before = null)
    {
        CryptoPrefs.SetString("player_cat1", "cat1");
        foreach (var need in new[] { "eat", "play", "sleep", "bathe", "shit" }) CryptoPrefs.SetInt("cat1_state_" + need, 60);
        CryptoPrefs.SetInt("cat1_coin_money", 10);
        CryptoPrefs.SetInt("cat1_property_level", 1);
        CryptoPrefs.SetInt("cat1_magic_count", 2);
        CryptoPrefs.SetInt("cat1_newplay_step", step);
        CryptoPrefs.SetInt("cat1_rewards_time", StampOf(DateTime.Now));
        before?.Invoke(step);
        Host.LoadScene("StartLoading");
        Host.Step();
    }

    protected static GameRoot Root => Script<GameRoot>("GameData");
    protected static CatController Cat => Script<CatController>("GameData");
    protected static int StampOf(DateTime t) => (int)(t - TimeZoneInfo.ConvertTimeFromUtc(new DateTime(1970, 1, 1), TimeZoneInfo.Local)).TotalSeconds;

    protected static GameObject Go(string path) => Host.Find(path) ?? throw new Xunit.Sdk.XunitException("no object " + path);
    protected static bool Active(string path) => Go(path).activeInHierarchy;
    protected static void Send(string path, string method, object arg = null) { Go(path).SendMessage(method, arg); Host.Step(); }
    protected static void Click(string path) => Click(Go(path));
    protected static void Click(GameObject button) { Assert.True(Host.Click(button), button.name + " is hidden"); Host.Step(); }
    protected static void Tap(string path) { Host.Tap(Go(path)); Host.Step(); }
    /// <summary>Frames of 0.1 s until the game gets there (at most 100 s).</summary>
    protected static void Until(Func<bool> done, float dt = 0.1f) { for (int i = 0; !done(); i++) { Assert.True(i < 1000, "timed out"); Host.Step(dt); } }
    protected static void Key(KeyCode key) { Host.Key(key); Host.Step(); }
    protected static string Text(string path) => Go(path).GetComponent<Text>().text;
    protected static int Pref(string key) => CryptoPrefs.GetInt(key, 0);
    protected static T Script<T>(string path) => Go(path).GetComponent<T>();
    /// <summary>Both sides of a trigger contact, as the physics engine delivers it.</summary>
    protected static void Touch(GameObject a, GameObject b) => Assert.True(Host.Trigger(a, b), "no contact");
    /// <summary>The pointer held down on that object over the frames until Host.Release().</summary>
    protected static void Hold(string path) { Host.Hold(Go(path)); Host.Step(); }
    protected static int Count(string method) => Host.AndroidCalls.Count(c => c == method || c.StartsWith(method + "("));
}
