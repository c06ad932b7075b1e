// The host's table for the main scene ("StartLoading") and its prefabs: GameData with the scripts
// the code finds there, the named objects and colliders the code looks up or raycasts for, and the
// inspector references that the names do not find. No positions, art or layout.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Each entry is dressed in MainScene under MainGame/AllGameObject; the entries with the
    /// "PlayCat/" prefix are hidden afterwards, and "Cat_Bathe" is hidden separately.
    /// </summary>
    static readonly string[] Models = { "Cat", "Cat_Bathe", "PlayCat/boxcat", "PlayCat/carcat", "PlayCat/mousecat", "PlayCat/teasercat", "PlayCat/yarnball", "PlayCat/Cat_Cai", "PlayCat/Cat_Swing", "PlayCat/Cat_Slider" };
    /// <summary>
    /// Dress looks up eight pieces under each holder, named holder_1 to holder_8 (for example
    /// "Hats/Hats_3"), so each dressed model has 40 pieces.
    /// </summary>
    static readonly string[] ClothHolders = { "Shirts", "Hats", "Necklaces", "Glasses", "Shoes" };
    static readonly string[] BodyParts = { "cat_foot", "BrowBox", "EyeBox", "LeftEarBox", "RightEarBox", "BeardBox", "LeftHandBox", "RightHandBox", "cat_tail", "cat_body" };

    /// <summary>
    /// Implements the partial declared in Scenes.cs, which Register calls; each RegisterPrefab
    /// pairs a Resources path with a builder that receives the new object p.
    /// </summary>
    static partial void RegisterMain()
    {
        Host.RegisterScene("StartLoading", MainScene);
        Host.RegisterPrefab("GameLoad/chufang", p => Children(p, "curfood", "bigfood", "foodmodel", "foodtexiao", "bingjilinji", "zhazhiji", "weibolu", "IceUpDoor", "IceDownDoor", "Cat bowl"));
        // The foods without a prebuilt model under foodmodel: CatController.eattingother eats three parts of each.
        foreach (var id in new[] { 21, 24, 30 }) Host.RegisterPrefab("Foods/food_" + id, p => Children(p, "part_1", "part_2", "part_3"));
        Host.RegisterPrefab("GameLoad/weishengjian", p =>
        {
            Children(p, "wc_door", "wc_door_close", "wc_door_open", "Cylinder001", "yupen", "shuilongtou", "maoshapen");
            // bathepaomo raises foam only when a collider named exactly "zaojin" enters a block,
            // so this name must stay; its move3d gets zaojin_rest as fixedposition.
            var soap = Child(p, "zaojin").AddComponent<move3d>();
            soap.fixedposition = Child(p, "zaojin_rest").transform;
            Child(p, "huasa").AddComponent<movelinyu>().fixedposition = Child(p, "huasa_rest").transform;
            // The inner huasa starts hidden; bathepaomo clears foam only for the object at
            // .../bath_room/weishengjian/huasa/huasa, which is this inner child once the prefab
            // sits under bath_room as weishengjian.
            Child(p, "huasa").transform.Find("huasa").gameObject.SetActive(false);
        });
        Host.RegisterPrefab("GameLoad/woshi", p => { Children(p, "naozhong", "woshi_chuang", "sleep_lighting"); Child(p, "woshi_yigui01/yiguitt").SetActive(false); Child(p, "effect_sleep").SetActive(false); });
        Host.RegisterPrefab("GameLoad/youlechang", p => Children(p, "Plane", "Indicator"));
        // Cat_Beng gets the same clothes holders as the scene's models, plus its own Animator.
        Host.RegisterPrefab("CatModel/Cat_Beng", p => { Child(p, "body"); p.AddComponent<Animator>(); Dress(p); });
        Host.RegisterPrefab("food_item_", p => p.AddComponent<FoodItem>());
        Host.RegisterPrefab("toy_item_", p => p.AddComponent<ToyItem>());
        Host.RegisterPrefab("task_item_", p => p.AddComponent<TaskItem>());
        Host.RegisterPrefab("prop_item_", p => p.AddComponent<magicreward>());
        Host.RegisterPrefab("shop_gold_", p => p.AddComponent<Shop_Gold>());
        Host.RegisterPrefab("shop_money_", p => p.AddComponent<Shop_Money>());
        Host.RegisterPrefab("shop_newadd_", p => p.AddComponent<Shop_NewAdd>());
        // FittingRoom instantiates this prefab once per ClothesInfo and keeps
        // GetComponent<ClothItem>() from each, so the script must be on the root.
        Host.RegisterPrefab("cloth_item_", p => p.AddComponent<ClothItem>());
        Host.RegisterPrefab("food_buy_item", p => p.AddComponent<flytocar>());
        Host.RegisterPrefab("jinbi", p => p.AddComponent<gotgold>());
        Host.RegisterPrefab("piece_", p => { p.AddComponent<Shadow>(); p.AddComponent<BoxCollider>(); p.AddComponent<UGUIDrag>(); });
        Host.RegisterPrefab("CanvasLoad/TextHint", p => p.AddComponent<TextHintScript>());
        Host.RegisterPrefab("CanvasLoad/SpecialOffer", p => p.AddComponent<SpecialOfferScript>());
        Host.RegisterPrefab("CanvasLoad/PlayVideoBox", p => p.AddComponent<PlayVideoBoxScript>());
        Host.RegisterPrefab("CanvasLoad/ReturnTT", p => { p.AddComponent<ReturnTTScript>(); Children(p, "ReturnBtn/YES", "ReturnBtn/NO", "ReturnBtn/YES (1)", "ReturnBtn/NO (1)", "box/Gift"); });
    }

    /// <summary>The main scene: GameData with its scripts, the Canvas panels and the 3D rooms.</summary>
    static void MainScene()
    {
        new GameObject("GameMusic").AddComponent<AudioSource>();
        // The tag lets Unity's Camera.main return this camera.
        At("Main Camera").tag = "MainCamera";
        // Both Camera components must exist before PhotoShare takes them with GetComponent further
        // down.
        At("Main Camera").AddComponent<Camera>();
        At("PhotoCamera").AddComponent<Camera>();
        At("CanvasPhoto");
        var world = "MainGame/AllGameObject/";
        foreach (var room in new[] { "living_room", "eat_room", "sleep_room", "bath_room", "play_room" }) At(world + room);
        // The living room's state0 to state4 are different objects from the catwant state1 to
        // state5 made under the Cat below.
        Children(At(world + "living_room/keting"), "door", "door_open", "door_close", "tv_keting", "game_machines/effect", "lvflower", "Fish_Animation", "shafa", "jumpdown", "GoToJigsaw", "state0", "state1", "state2", "state3", "state4");
        At(world + "living_room/showgold");
        foreach (var m in Models) Dress(At(world + m));
        Children(At(world + "Cat"), BodyParts.Concat(new[] { "cangying", "shuaishui", "body", "eye_l", "eye_r", "shetou" }).ToArray());
        At(world + "Cat").AddComponent<Animator>().Next["jumpup"] = "sofa"; // seated on the sofa until "jumpdown"
        for (int i = 1; i <= 5; i++) At(world + "Cat/catwant/state" + i);
        At(world + "Cat_Bathe").SetActive(false);
        foreach (var holder in new[] { "PaoPao", "PaoPao1" })
            for (int i = 0; i < 30; i++) { var blob = At(world + "Cat_Bathe/" + holder + "/paopao_" + i); blob.AddComponent<BoxCollider>(); blob.AddComponent<bathepaomo>(); blob.transform.Find("paomo").gameObject.SetActive(false); }
        foreach (var m in Models.Where(m => m.StartsWith("PlayCat/"))) At(world + m).SetActive(false);
        var around = Add<CatAround>(world + "PlayCat/Cat_Cai");
        around.TagPosition = At(world + "PlayCat/CaiQiuCenter").transform;
        // The inner gift box is hidden as well as its parent, so activating liwuhe later still
        // leaves the inner one off until it is activated itself.
        At(world + "GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").SetActive(false);
        At(world + "GiftBoxEffect/liwuhe").SetActive(false);
        At(world + "CarCamera").SetActive(false);
        Children(At(world + "play_room"), "ball/finish_ball");
        At(world + "play_room/ball").AddComponent<ballrotate>();
        Dress(At("MainGame/Fit/FitCat"));

        // The Canvas is built before GameData, so the Canvas objects exist when the scripts below
        // take references to them.
        MainCanvas();

        // Several scripts, such as FittingRoom and FoodItem, find this object by the name
        // "GameData", so the name must stay.
        var data = At("GameData");
        var anim = data.AddComponent<AnimationController>();
        var cat = data.AddComponent<CatController>();
        cat.box = At(world + "Cat");
        cat.bathecat = At(world + "Cat_Bathe");
        cat.fitcat = At("MainGame/Fit/FitCat");
        cat.ball = At(world + "play_room/ball");
        cat.PaoPao = At(world + "Cat_Bathe/PaoPao");
        cat.PaoPao1 = At(world + "Cat_Bathe/PaoPao1");
        cat.caiqiu = At(world + "PlayCat/Cat_Cai");
        cat.qiuqian = At(world + "PlayCat/Cat_Swing");
        cat.huaticat = At(world + "PlayCat/Cat_Slider");
        // Unlike the other CatController references, bengcat is handed to Host.Leave instead of
        // being assigned.
        Host.Leave(cat, nameof(CatController.bengcat));
        var root = data.AddComponent<GameRoot>();
        // Config reads the Config.xml resource once, caches it in a static field and returns the
        // same asset on later scene loads.
        root.ConfigAsset = Config();
        root.MainGameObject = At("MainGame/AllGameObject");
        var audio = data.AddComponent<AudioController>();
        // The cat's sounds get 80 clips (indices 0 to 79), while AudioController's own Sounds and
        // Musics get two each.
        var catSound = At("GameData/CatSound").AddComponent<GameSound>();
        catSound.AS = catSound.GetComponent<AudioSource>();
        catSound.Sounds = Clips(80);
        audio.CatSound = catSound;
        audio.Sounds = Clips(2);
        audio.Musics = Clips(2);
        data.AddComponent<OpenLivingDoor>();
        data.AddComponent<SignReward>();
        data.AddComponent<Discount>().DiscountUI = At("Canvas/Discount");
        var effect = data.AddComponent<ShowEffect>();
        effect.EffectsGameObject = At("Canvas/LevelUp");
        effect.effect_levelup = At("Canvas/LevelUp/level_bg");
        effect.ellect_gotitem = At("Canvas/LevelUp/gotitem_bg");
        data.AddComponent<JigsawManager>();
        var photo = data.AddComponent<PhotoShare>();
        photo.maincamera = At("Main Camera").GetComponent<Camera>();
        photo.photocamera = At("PhotoCamera").GetComponent<Camera>();
        photo.showphoto = At("Canvas/Photo/photo").AddComponent<RawImage>();
        photo._GameDate = data;
        photo.PicturePath = "";
        data.AddComponent<GamePay>();
        cat.opendoors = data.AddComponent<openthedoor>();
    }

    /// <summary>
    /// Builds the 2D UI under Canvas; the popups stay active while their parts are set up and are
    /// hidden only by the last loop.
    /// </summary>
    static void MainCanvas()
    {
        UICanvas(At("Canvas"));
        foreach (var panel in new[] { "MainUI", "toolbar/foods/Viewport/Content", "toolbar/plays/Viewport/Content", "Jigsaw/Jigsaw_bg", "TimeReward", "MagicCat/rewards", "Task/Scroll View/Viewport/Content", "Setting", "Photo/BG", "Fitting Room/Scroll View/Viewport/Content", "Furnitures", "SignReward", "LittleGame/BG" }) At("Canvas/" + panel);
        Add<toolbarmove>("Canvas/toolbar");
        Add<FittingRoom>("Canvas/Fitting Room");
        Add<ModelRotate>("Canvas/Fitting Room/FitCatRotate").speed = 5;
        Add<BuyItemHint>("Canvas/BuyItemHint");
        // The discount panel's parts (Discount's inspector references, found by their names).
        foreach (var part in new[] { "tt_cn", "tt_en", "Time", "one/NoAD1", "two/NoAD2" }) At("Canvas/Discount/" + part);
        // For n = "One" this makes Canvas/Discount/one/OneGiftCount through one/OneZhao: 11 parts
        // per offer, 22 in all.
        foreach (var n in new[] { "One", "Two" })
            foreach (var part in new[] { "GiftCount", "Count", "Icon", "Btn", "Price", "TypeStone", "TypeMoney", "OldPrice", "OldTypeStone", "OldTypeMoney", "Zhao" })
                At("Canvas/Discount/" + n.ToLower() + "/" + n + part);
        Add<UGUISpriteAnimation>("Canvas/batheroom/GotGold");
        // Twelve ShopFoodItem, six per shop; the Toy shop's items are also named food_1 to food_6,
        // and each points at its own shop's trolley, so Canvas/Shopping/Toy/food_3 points at
        // Canvas/Shopping/Toy/ShoppingTrolley.
        foreach (var shop in new[] { "Food", "Toy" })
            for (int i = 1; i <= 6; i++)
                Add<ShopFoodItem>("Canvas/Shopping/" + shop + "/food_" + i).ShoppingTrolley = At("Canvas/Shopping/" + shop + "/ShoppingTrolley").transform;
        // The jigsaw cells where JigsawManager snaps their pieces, and the white frame where a piece waits.
        var cells = new[] { (-96f, 272f), (267f, 234f), (629f, 272f), (-132.5f, -16f), (267f, -16f), (669f, -16f), (-93f, -302f), (268f, -264f), (629f, -302f), (-676f, -302f) };
        // Indices 0 to 8 place jigsaw_0 to jigsaw_8 and index 9 places the white frame: i = 4 puts
        // jigsaw_4 at (267, -16) and i = 9 puts white at (-676, -302), so the cells array needs
        // all ten entries.
        for (int i = 0; i < 10; i++) At("Canvas/Jigsaw/Jigsaw/" + (i < 9 ? "jigsaw_" + i : "white")).transform.localPosition = new Vector3(cells[i].Item1, cells[i].Item2, 0);
        for (int i = 0; i < 9; i++) Add<JigsawItem>("Canvas/Jigsaw/Jigsaw/jigsaw_" + i);
        foreach (var name in new[] { "MainUI/play", "MainUI/eat", "MainUI/sleep", "MainUI/bathe", "MainUI/shit" }) At("Canvas/" + name).AddComponent<Button>();
        foreach (var t in new[] { "play", "eat", "sleep", "bathe", "shit" }) At("Canvas/MainUI/" + t + "/value").AddComponent<CanvasGroup>().alpha = 0;
        At("Canvas/GotShow").AddComponent<CanvasGroup>().alpha = 0;
        // Program's type command writes InputField.text through GetComponent, so the redeem box
        // needs this component for typing to reach it.
        At("Canvas/RedeemCode/box/InputField").AddComponent<InputField>();
        // SignReward.SyncSign looks up day1 to day7 under Canvas/SignReward, each with icon,
        // number, name and got children.
        for (int d = 1; d <= 7; d++) At("Canvas/SignReward/day" + d);
        // Hidden last, after their parts are set up; TextHintScript.CloseHint and
        // SpecialOfferScript.CloseSpecialOff later hide Canvas/TextHint and Canvas/SpecialOffer
        // the same way.
        foreach (var popup in new[] { "Discount", "LevelUp", "UnlockHint", "BuyItemHint", "Hint", "TextHint", "ReturnTT", "PlayVideoBox", "SpecialOffer", "FristCharge", "OverflowGift", "OverflowGift1", "OverflowGift2", "RedeemCode", "Rate", "GetChristmas", "batheroom", "playroom", "sleeproom", "MainUI/SleepBG", "batheroom/GotGold" })
            At("Canvas/" + popup).SetActive(false);
    }

    /// <summary>A cat model: playball, its skin children and the clothes holders with eight pieces each.</summary>
    static void Dress(GameObject model)
    {
        // FittingRoom calls playball.OnLoadCloth on Fit/FitCat, which is dressed through here, so
        // the component has to be on each dressed model.
        model.AddComponent<playball>();
        Children(model, "body", "eye_l", "eye_r", "shetou", "cat_body");
        foreach (var h in ClothHolders) for (int i = 1; i <= 8; i++) model.transform.Find(h + "/" + h + "_" + i);
    }

    /// <summary>
    /// The path is relative to parent and may hold slashes, as in "woshi_yigui01/yiguitt"; a null
    /// from Transform.Find would throw on .gameObject.
    /// </summary>
    static GameObject Child(GameObject parent, string path) => parent.transform.Find(path).gameObject;
    static void Children(GameObject parent, params string[] paths) { foreach (var p in paths) Child(parent, p); }
}
