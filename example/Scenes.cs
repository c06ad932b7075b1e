// The host's table of scenes and prefabs: for each, the named objects and the game scripts on them
// (what the code's lookups expect), the inspector references and array sizes the code relies on,
// and nothing else: no positions, art or layout. Everything else is made by the stand-in's lookups.
// "StartLoading" and "LoadingMini" stand for the main and mini-game scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    public const string Boot = "LoadStart";

    public static void Register()
    {
        Host.RegisterScene(Boot, () => Add<LoadStart>("LoadStart"));
        Host.RegisterScene("loading", Loading);
        Host.RegisterScene("LoadingMini", Mini);
        RegisterMain();
        Host.RegisterPrefab("GameSound", p => { var s = p.AddComponent<GameSound>(); s.AS = p.GetComponent<AudioSource>(); s.Sounds = Clips(80); });
        Host.RegisterPrefab("Enemys", p => { p.tag = "enemy"; p.AddComponent<BoxCollider>(); p.AddComponent<Enemy>(); });
        Host.RegisterPrefab("Reward", p => { p.tag = "reward"; p.AddComponent<BoxCollider>(); p.AddComponent<Enemy>(); });
        Host.RegisterPrefab("Bullets", p => { p.tag = "bullet"; p.AddComponent<BoxCollider>(); p.AddComponent<Bullet>(); });
        Host.RegisterPrefab("Boom", p => p.AddComponent<BoomScript>());
    }

    static partial void RegisterMain();

    /// <summary>The start screen: the start, cat choice and loading panels, music and back key.</summary>
    static void Loading()
    {
        var canvas = Add<LoadAudioController>("Canvas");
        canvas.Sounds = Clips(2);
        At("Canvas/ReturnTT").SetActive(false);
        new GameObject("GameMusic").AddComponent<AudioSource>();
        var loader = At("Loader");
        loader.AddComponent<AudioSource>();
        loader.AddComponent<loading>();
    }

    /// <summary>The space-shooter mini game: OuterSpace on the Canvas, the ship, the HP icons and stars.</summary>
    static void Mini()
    {
        var space = Add<OuterSpace>("Canvas");
        UICanvas(space.gameObject);
        var ship = At("Canvas/player");
        ship.tag = "Player";
        ship.AddComponent<BoxCollider>();
        ship.AddComponent<Player>().outerspace = space;
        var drag = ship.AddComponent<MiniUGUIDrag>();
        drag.outerspace = space;
        drag.rect = (RectTransform)ship.transform;
        space.HpIcon = Enumerable.Range(0, 5).Select(i => At("Canvas/Hp/hp_" + i)).ToArray();
        space.Stars = Enumerable.Range(0, 3).Select(i => At("Canvas/win/Bg/Stars/star_" + i)).ToList();
        At("Canvas/win").SetActive(false);
        At("Canvas/HurtBg").SetActive(false);
        Add<BGMove>("Canvas/bg_1");
        Add<BGMove>("Canvas/bg_2");
        new GameObject("GameMusic").AddComponent<AudioSource>();
    }

    /// <summary>A canvas laid out for 1920 wide: one of its units is one screen pixel, its centre the screen's.</summary>
    static void UICanvas(GameObject canvas) => canvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

    /// <summary>The object at that path from the scene root, created blank where missing.</summary>
    static GameObject At(string path) => GameObject.Find(path);
    static T Add<T>(string path) where T : Component => At(path).AddComponent<T>();
    static List<AudioClip> Clips(int n) => Enumerable.Range(0, n).Select(i => new AudioClip { name = "clip" + i }).ToList();

    static TextAsset config;
    /// <summary>src/Config.xml, handed to GameRoot.ConfigAsset as the inspector would.</summary>
    static TextAsset Config()
    {
        if (config != null) return config;
        using (var s = typeof(Scenes).Assembly.GetManifestResourceStream("Config.xml"))
            return config = new TextAsset(new StreamReader(s).ReadToEnd());
    }
}
