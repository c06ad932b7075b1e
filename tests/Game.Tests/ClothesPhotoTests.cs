/*
 * Checks the wardrobe, the photo flow, the back key's exit dialog and the music setting across
 * scenes. Wardrobe tests open it through OpenWardrobe, call GetCloth on an item of the Content
 * list, and read that item's state children and labels, the cat1_colth_ and cat1_clothon_ keys and
 * which Fit pieces show. The other tests send messages to GameData or the ReturnTT dialog as the
 * engine or the Android side would, and count the Android calls in Host.AndroidCalls.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClothesPhotoTests : GameTest
{
    const string Content = "Canvas/Fitting Room/Scroll View/Viewport/Content";
    const string Fit = "MainGame/Fit/FitCat/";

    /// <summary>
    /// Items are the direct children of Content in list order, so index i is the i-th piece.
    /// </summary>
    static GameObject Item(int i) => Go(Content).transform.GetChild(i).gameObject;
    /// <summary>
    /// A state or label child missing from the item fails the test through a null reference from
    /// Find.
    /// </summary>
    static bool Shows(int i, string state) => Item(i).transform.Find(state).gameObject.activeSelf;
    static string Label(int i, string text) => Item(i).transform.Find(text).GetComponent<Text>().text;
    /// <summary>The item's scene OnClick, as the engine sends it to that cloth_item_ clone.</summary>
    static void GetCloth(int i) { Item(i).SendMessage("GetCloth"); Host.Step(); }

    /// <summary>
    /// Seeds the level and both currencies for a returning player at step 50, then reaches the
    /// wardrobe from the sleep room.
    /// </summary>
    static void OpenWardrobe(int level, int money = 10, int golds = 0)
    {
        Returning(50, _ => { CryptoPrefs.SetInt("cat1_property_level", level); CryptoPrefs.SetInt("cat1_coin_money", money); CryptoPrefs.SetInt("cat1_coin_golds", golds); });
        Send("GameData", "GoToSleepRoom");
        Tap("MainGame/AllGameObject/sleep_room/woshi/woshi_yigui01");
    }

    [Fact]
    public void WardrobeShowsEachPieceAndAPieceIsBoughtWornAndTakenOff()
    {
        // At level 2 with 100 of cat1_coin_money: item 0 is worn, item 1 costs 200 gold, item 2
        // stays locked until level 4, and item 7 costs 80 of coin_money.
        OpenWardrobe(2, money: 100);
        Assert.True(Active("Canvas/Fitting Room"));
        Assert.Equal(40, Go(Content).transform.childCount);
        Assert.True(Shows(0, "State_Select"));
        Assert.Equal("200", Label(1, "Gold_Text"));
        Assert.True(Shows(1, "State_Gold"));
        Assert.True(Shows(2, "State_Locked"));
        Assert.Equal("LV.4", Label(2, "Locked_Text"));
        Assert.True(Shows(7, "State_Stone"));
        Assert.Equal("80", Label(7, "Stone_Text"));

        // The first GetCloth buys (100 less 80 leaves 20); the key numbers pieces from 1, so item
        // 7 is cat1_colth_1_8.
        GetCloth(7);
        Assert.Equal(20, Pref("cat1_coin_money"));
        Assert.Equal(1, Pref("cat1_colth_1_8"));
        Assert.False(Shows(7, "State_Stone"));
        // A second GetCloth on an owned piece wears it: cat1_clothon_1 keeps the index 7, Shirts_8
        // shows and item 0 loses its selection.
        GetCloth(7);
        Assert.Equal(7, Pref("cat1_clothon_1"));
        Assert.True(Active(Fit + "Shirts/Shirts_8"));
        Assert.False(Active(Fit + "Shirts/Shirts_1"));
        Assert.True(Shows(7, "State_Select"));
        Assert.False(Shows(0, "State_Select"));
        // A third takes it off again, saving -1.
        GetCloth(7);
        Assert.Equal(-1, Pref("cat1_clothon_1"));
        Assert.False(Active(Fit + "Shirts/Shirts_8"));
        Assert.False(Shows(7, "State_Select"));
    }

    [Fact]
    public void TooLittleGoldOrGemsOpensTheDiscountAndOnceBothPacksAreBoughtTheHint()
    {
        OpenWardrobe(2);
        // Item 1's 200 gold is out of reach with none, so the discount panel opens and nothing is
        // bought.
        GetCloth(1);
        Assert.True(Active("Canvas/Discount"));
        Assert.Equal(0, Pref("cat1_colth_1_2"));
        // With both discount packs saved as bought, a shortfall shows a text hint instead, worded
        // differently for gold and for coin_money.
        CryptoPrefs.SetInt("cat1_discount_onepay", 1);
        CryptoPrefs.SetInt("cat1_discount_twopay", 1);
        GetCloth(1);
        Assert.Equal("你的金币不足，是否购买？", Text("Canvas/TextHint/TextHint/Text"));
        GetCloth(7);
        Assert.Equal("你的钻石不足，是否购买？", Text("Canvas/TextHint/TextHint/Text"));
        // With 250 gold the purchase goes through: 250 less 200 leaves 50, shown at once on
        // MainUI.
        CryptoPrefs.SetInt("cat1_coin_golds", 250);
        GetCloth(1);
        Assert.Equal(50, Pref("cat1_coin_golds"));
        Assert.Equal(1, Pref("cat1_colth_1_2"));
        Assert.Equal("50", Text("Canvas/MainUI/gold/Text"));
    }

    [Fact]
    public void ALockedPieceIsUnlockedEarlyForGemsPricedFromTheLevelGapAndItsPrice()
    {
        OpenWardrobe(2);
        // The early-unlock price shows in UnlockHint: 73 for item 6 and 31 for item 2, which
        // unlocks two levels above the player.
        GetCloth(6);
        Assert.True(Active("Canvas/UnlockHint"));
        Assert.Equal("73", Text("Canvas/UnlockHint/Text"));
        GetCloth(2);
        Assert.Equal("31", Text("Canvas/UnlockHint/Text"));
        // BuyUnLock with 10 of coin_money against 31 closes the hint and opens the discount panel,
        // leaving the piece unowned.
        Send("GameData", "BuyUnLock");
        Assert.False(Active("Canvas/UnlockHint"));
        Assert.True(Active("Canvas/Discount"));
        Assert.Equal(0, Pref("cat1_colth_1_3"));
        CryptoPrefs.SetInt("cat1_coin_money", 100);
        // With 100, BuyUnLock charges the 31 quoted (69 left), owns item 2 and removes its lock.
        GetCloth(2);
        Send("GameData", "BuyUnLock");
        Assert.Equal(69, Pref("cat1_coin_money"));
        Assert.Equal(1, Pref("cat1_colth_1_3"));
        Assert.False(Shows(2, "State_Locked"));
    }

    [Fact]
    public void EveryCatWearsTheSavedOutfitAtStartAndThePreviewTurnsWhenDragged()
    {
        // cat1_clothon_1 at -1 means no shirt; cat1_clothon_2 at 3 selects Hats_4, the index plus
        // one as with shirts.
        Returning(50, _ => { CryptoPrefs.SetInt("cat1_clothon_1", -1); CryptoPrefs.SetInt("cat1_clothon_2", 3); });
        // Every cat model here, the play cats included, wears the saved outfit once the scene has
        // started.
        foreach (var model in new[] { "Cat", "PlayCat/boxcat", "PlayCat/carcat", "PlayCat/mousecat", "PlayCat/teasercat", "PlayCat/yarnball", "PlayCat/Cat_Cai", "PlayCat/Cat_Swing", "PlayCat/Cat_Slider" })
        {
            var cat = "MainGame/AllGameObject/" + model + "/";
            Assert.True(Go(cat + "Hats/Hats_4").activeSelf, model);
            Assert.False(Go(cat + "Hats/Hats_1").activeSelf, model);
            Assert.DoesNotContain(Go(cat + "Shirts").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
        }
        Send("GameData", "GoToSleepRoom");
        Tap("MainGame/AllGameObject/sleep_room/woshi/woshi_yigui01");
        Assert.True(Active(Fit + "Hats/Hats_4"));
        // A drag on FitCatRotate with Screen.width / 2 + 2 as x leaves FitCat at a yaw of 350
        // after one frame.
        Host.Drag(Go("Canvas/Fitting Room/FitCatRotate"), new Vector2(Screen.width / 2 + 2, 0));
        Host.Step();
        Assert.Equal(350, Go("MainGame/Fit/FitCat").transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void APhotoIsCapturedSavedIntoTheAndroidFolderAndReportedSaved()
    {
        Returning();
        // The folder is passed with a trailing slash, and the test reads the files by appending
        // their names to it.
        var folder = Path.Combine(Application.persistentDataPath, "DCIM") + "/";
        Send("GameData", "PicturePath", folder);
        // Photo3 captures a 1920 by 1080 texture and shows it in the Photo panel.
        Send("GameData", "Photo3");
        Assert.True(Active("Canvas/Photo"));
        var shot = (Texture2D)Script<RawImage>("Canvas/Photo/photo").texture;
        Assert.Equal((1920, 1080), (shot.width, shot.height));
        // Two saves write CatPhoto1 and CatPhoto2 and leave cat1_photo_id at 2; the second file
        // holds the shot's PNG bytes and its path goes to flushCameraEnviroment.
        Send("GameData", "SavePhoto");
        Send("GameData", "SavePhoto");
        Assert.Equal(shot.EncodeToPNG(), File.ReadAllBytes(folder + "CatPhoto2.png"));
        Assert.True(File.Exists(folder + "CatPhoto1.png"));
        Assert.Equal(2, Pref("cat1_photo_id"));
        Assert.Contains("flushCameraEnviroment(" + folder + "CatPhoto2.png)", Host.AndroidCalls);
        // SyncPhotoCallback is the Android side's reply, and it shows the saved hint.
        Send("GameData", "SyncPhotoCallback");
        Assert.True(Active("Canvas/TextHint"));
        Assert.Equal("你创建的照片已被保存到相册！", Text("Canvas/TextHint/TextHint/Text"));
        // The panel's buttons target one script each on GameData, which holds PhotoShare, GameRoot and GamePay.
        Script<PhotoShare>("GameData").ClosePhoto();
        Host.Step();
        Assert.False(Active("Canvas/Photo"));
        // Share makes one share call to the Android side.
        Root.Share();
        Host.Step();
        Assert.Equal(1, Count("share"));
    }

    [Fact]
    public void WithNoFolderFromTheAndroidSideNoPhotoIsWritten()
    {
        Returning();
        // Without a PicturePath message SavePhoto writes no file, keeps the photo id at 0 and
        // makes no flush call.
        Send("GameData", "Photo3");
        Send("GameData", "SavePhoto");
        Assert.Equal(0, Pref("cat1_photo_id"));
        Assert.Equal(0, Count("flushCameraEnviroment"));
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*.png", SearchOption.AllDirectories));
    }

    [Fact]
    public void BackKeyAsksTheAndroidSideWhoseAnswerShowsTheExitDialog()
    {
        Returning();
        // The back key asks the Android side through OnQuit and opens nothing itself; the dialog
        // waits for the Zeus_Quit answer.
        Key(KeyCode.Escape);
        Assert.Equal(1, Count("OnQuit"));
        Assert.False(Active("Canvas/ReturnTT"));
        Send("GameData", "Zeus_Quit");
        Assert.True(Active("Canvas/ReturnTT"));
        // The gift offer shows in the dialog while the discount packs are unbought.
        Assert.True(Active("Canvas/ReturnTT/ReturnTT/box/Gift"));
        Assert.Equal("你确定要退出吗？", Text("Canvas/ReturnTT/ReturnTT/CurText"));
        Send("Canvas/ReturnTT/ReturnTT", "CloseLittleGameReturnNO");
        Assert.False(Active("Canvas/ReturnTT"));
        Send("GameData", "Zeus_Quit");
        // ShowGiftOfOut closes the dialog and opens the discount panel without quitting.
        Send("Canvas/ReturnTT/ReturnTT", "ShowGiftOfOut");
        Assert.False(Active("Canvas/ReturnTT"));
        Assert.True(Active("Canvas/Discount"));
        Assert.False(Host.QuitRequested);
        Send("GameData", "Zeus_Quit");
        // YES requests the quit and calls onBackPressed once.
        Send("Canvas/ReturnTT/ReturnTT", "CloseLittleGameReturnYES");
        Assert.True(Host.QuitRequested);
        Assert.Equal(1, Count("onBackPressed"));
    }

    [Fact]
    public void TheExitDialogOffersNoGiftOnceBothPacksAreBought()
    {
        Returning();
        CryptoPrefs.SetInt("cat1_discount_onepay", 1);
        CryptoPrefs.SetInt("cat1_discount_twopay", 1);
        Send("GameData", "Zeus_Quit");
        Assert.True(Active("Canvas/ReturnTT"));
        Assert.False(Active("Canvas/ReturnTT/ReturnTT/box/Gift"));
    }

    [Fact]
    public void BackKeyDuringTheGuideAsksNothing()
    {
        // Step 10 is inside the guide, where the back key does nothing.
        Returning(10);
        Key(KeyCode.Escape);
        Assert.Equal(0, Count("OnQuit"));
        Assert.False(Active("Canvas/ReturnTT"));
    }

    [Fact]
    public void BackKeyClosesAnOpenLittleGameInsteadOfAskingToQuit()
    {
        Returning();
        Tap("MainGame/AllGameObject/living_room/keting/game_machines");
        Assert.True(Active("Canvas/LittleGame"));
        // The Android side's exit dialog over it: No closes the dialog and the little game stays.
        Send("GameData", "Zeus_Quit");
        Send("Canvas/ReturnTT/ReturnTT", "CloseLittleGameReturnNO");
        Assert.False(Active("Canvas/ReturnTT"));
        Assert.True(Active("Canvas/LittleGame"));
        // With the little game open, Escape closes it back to MainUI and asks the Android side
        // nothing.
        Key(KeyCode.Escape);
        Assert.False(Active("Canvas/LittleGame"));
        Assert.True(Active("Canvas/MainUI"));
        Assert.Equal(0, Count("OnQuit"));
    }

    [Fact]
    public void BackKeyInTheJigsawAsksToLeaveItAndNoStays()
    {
        Returning();
        Tap("MainGame/AllGameObject/living_room/keting/GoToJigsaw");
        Assert.True(Active("Canvas/Jigsaw"));
        // In the jigsaw the back key opens the leave dialog itself, with no OnQuit call.
        Key(KeyCode.Escape);
        Assert.True(Active("Canvas/ReturnTT"));
        Send("Canvas/ReturnTT/ReturnTT", "CloseLittleGameReturnNO");
        Assert.False(Active("Canvas/ReturnTT"));
        Assert.True(Active("Canvas/Jigsaw"));
        Key(KeyCode.Escape);
        // YES here leaves the jigsaw and closes the dialog, and the app does not quit.
        Send("Canvas/ReturnTT/ReturnTT", "CloseLittleGameReturnYES");
        Assert.False(Active("Canvas/Jigsaw"));
        Assert.False(Active("Canvas/ReturnTT"));
        Assert.False(Host.QuitRequested);
        Assert.Equal(0, Count("OnQuit"));
    }

    [Fact]
    public void MusicTurnedOffOnTheStartScreenIsOffInTheMainScene()
    {
        Returning();
        // Music is on in the main scene of a returning player.
        Assert.True(Script<AudioController>("GameData").GameMusic.enabled);
        Boot();
        // SetMusic on the start screen's Loader turns music off, and start_game loads StartLoading
        // with it still off.
        Send("Loader", "SetMusic");
        Send("Loader", "start_game");
        Host.Step();
        Assert.Equal("StartLoading", Host.LoadedScene);
        Assert.False(Script<AudioController>("GameData").GameMusic.enabled);
    }
}
