/*
 * Drives the cat-care loop of the main scene. Each test starts a returning player through Home,
 * whose cat1_ keys are written after Returning's defaults (every need at 60, coin_money 10, level
 * 1) and before the scene loads. Tests then click MainUI buttons, tap scene objects, send messages
 * to GameData and let Host.Run pass game time. They read back the saved needs and counters through
 * CryptoPrefs, the room and state fields on GameData's scripts, the clip the AnimationController
 * plays, and which objects are active. The one-line helpers below name the paths those checks
 * read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CareTests : GameTest
{
    const string World = "MainGame/AllGameObject/";
    const string Wc = World + "bath_room/weishengjian/";
    const string Lamp = World + "sleep_room/woshi/sleep_lighting";
    const string Bar = "Canvas/toolbar/foods/Viewport/Content";
    /// <summary>
    /// The five needs in the order of the MainUI button names, used by Marker and by the loops over
    /// every need.
    /// </summary>
    static readonly string[] Needs = { "play", "eat", "shit", "bathe", "sleep" };

    /// <summary>A returning player past the guide, these cat1_ keys set first.</summary>
    static void Home(params (string key, int value)[] prefs) => Returning(50, _ =>
    {
        // Runs inside Returning's before callback, after its defaults, so a key given here such as
        // state_sleep replaces the 60 that Returning wrote.
        foreach (var (key, value) in prefs) CryptoPrefs.SetInt("cat1_" + key, value);
    });
    /// <summary>
    /// A need's value as saved; Pref gives 0 for a key never written.
    /// </summary>
    static int Need(string need) => Pref("cat1_state_" + need);
    /// <summary>
    /// Single throws unless exactly one of the five select markers is active, so this also checks
    /// that marking one need clears the others.
    /// </summary>
    static string Marker() => Needs.Single(n => Active("Canvas/MainUI/" + n + "/select"));
    /// <summary>
    /// The alpha of the need's value CanvasGroup, which the tests expect at 1 while its tip shows
    /// and at 0 once it has faded.
    /// </summary>
    static float Tip(string need) => Go("Canvas/MainUI/" + need + "/value").GetComponent<CanvasGroup>().alpha;
    static bool Playing(string clip) => Script<AnimationController>("GameData").isplaying(clip);
    static string Skin() => Go(World + "Cat/body").GetComponent<SkinnedMeshRenderer>().material.mainTexture.name;
    static FoodItem Slot(int i) => Go(Bar).transform.GetChild(i).GetComponent<FoodItem>();
    static void Press(Component c) => Click(c.gameObject);
    /// <summary>
    /// Every direct child of the holder under Cat_Bathe, active or not, since Cast over a Transform
    /// enumerates all of its children.
    /// </summary>
    static GameObject[] Blobs(string holder) => Go(World + "Cat_Bathe/" + holder).transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
    /// <summary>
    /// Names of the catwant children active in the hierarchy, which is how the want bubble's
    /// current need is read.
    /// </summary>
    static string[] Wants() => Go(World + "Cat/catwant").transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).Select(t => t.name).ToArray();

    [Fact]
    public void StatButtonsGoToTheirRoomsMarkTheNeedAndShowItsTipForFourSeconds()
    {
        Home();
        Click("Canvas/MainUI/eat");
        Assert.Equal(1, Root.roomid);
        Assert.True(Active(World + "eat_room/chufang"));
        Assert.False(Active(World + "living_room"));
        Assert.Equal("eat", Marker());
        // The tip is up 1.1 s after the click and has faded to 0 by 5.1 s.
        Host.Run(1.1f);
        Assert.Equal(1f, Tip("eat"));
        Host.Run(4f);
        Assert.Equal(0f, Tip("eat"));
        // bathe and shit both lead to room 3, and play returns to room 0, the room a returning
        // player starts in.
        foreach (var (button, room) in new[] { ("sleep", 2), ("bathe", 3), ("shit", 3), ("play", 0) })
        {
            Click("Canvas/MainUI/" + button);
            Assert.Equal(room, Root.roomid);
            Assert.Equal(button, Marker());
        }
        // At 60 the shit button only changes the room.
        Assert.Equal(0, Cat.CatStateAnima);
        // With every need at 60 the door takes a second to move to room 4, where the playroom
        // canvas replaces MainUI.
        Tap(World + "living_room/keting/door");
        Host.Run(1);
        Assert.Equal(4, Root.roomid);
        Assert.True(Active("Canvas/playroom"));
        Assert.False(Active("Canvas/MainUI"));
    }

    [Fact]
    public void StatButtonsAreRefusedWhileTheCatIsBusy()
    {
        Home();
        Tap(World + "living_room/keting/shafa");
        Assert.Equal(1, Cat.CatStateAnima);
        // The sofa tap set CatStateAnima to 1, and while it is nonzero none of the five clicks
        // changes the room, the marker or a tip.
        foreach (var need in Needs) Click("Canvas/MainUI/" + need);
        Assert.Equal(0, Root.roomid);
        Assert.Equal("play", Marker());
        Host.Run(1);
        Assert.All(Needs, n => Assert.Equal(0f, Tip(n)));
    }

    [Fact]
    public void OnTheSofaTheCatSitsUntilTheJumpDownIsTapped()
    {
        Home();
        // After 3 s the sofa animation type is playing with cat_body hidden; the jumpdown tap
        // brings the cat back to state 0.
        Tap(World + "living_room/keting/shafa");
        Host.Run(3);
        Assert.True(Script<AnimationController>("GameData").isAnimaType("sofa"));
        Assert.False(Active(World + "Cat/cat_body"));
        Tap(World + "living_room/keting/jumpdown");
        Host.Run(2);
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.True(Active(World + "Cat/cat_body"));
    }

    [Fact]
    public void TheDoorRefusesATiredCatWithTheHint()
    {
        // Sleep at 15, against 60 in the first test, makes the same door tap stay in room 0 and
        // show the hint instead.
        Home(("state_sleep", 15));
        Tap(World + "living_room/keting/door");
        Host.Run(1.1f);
        Assert.Equal(0, Root.roomid);
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.True(Active("Canvas/Hint"));
        Assert.Equal("茉莉累了", Text("Canvas/Hint/wantplay/Text"));
    }

    [Fact]
    public void AFoodFromTheBarGoesInTheBowlAndTheCatEatsItsHunger()
    {
        // items_11 at 0 gets no slot: the bar holds slots for items 10 and 12 in that order, then
        // a plus slot with an empty count and Food_Add shown, three children in all.
        Home(("items_10", 2), ("items_11", 0), ("items_12", 1));
        Click("Canvas/MainUI/eat");
        Assert.Equal(3, Go(Bar).transform.childCount);
        Assert.Equal(new[] { "X2", "X1", "" }, Enumerable.Range(0, 3).Select(i => Slot(i).Food_Count.text));
        Assert.True(Slot(2).Food_Add.activeSelf);
        // Pressing a food slot takes one from its saved count (2 to 1) and updates its label at
        // once, before the eating starts.
        Press(Slot(0));
        Assert.Equal(1, Pref("cat1_items_10"));
        Assert.Equal("X1", Slot(0).Food_Count.text);
        Assert.True(Playing("eatting"));
        // By 3.5 s the meal has raised eat from 60 to 80, and exp by the same 20 points.
        Host.Run(3.5f);
        Assert.Equal(80, Need("eat"));
        Assert.Equal("80%", Text("Canvas/MainUI/eat/value"));
        Assert.Equal(20, Pref("cat1_property_exp"));
        // Each point of the count-up calls IsFinish(1), so one meal fills the three-meal task.
        Assert.Equal(1, Pref("cat1_task_finish1_count"));
        // The cat stays busy well past the count-up; by 12.5 s it is free again.
        Host.Run(9);
        Assert.Equal(0, Cat.CatStateAnima);
    }

    [Fact]
    public void AFoodWithoutAPrebuiltModelIsMadeUnderBigfoodAndEatenFromThere()
    {
        // Only item 21 is stocked, so it fills slot 0.
        Home(("items_21", 1));
        Click("Canvas/MainUI/eat");
        Press(Slot(0));
        var big = Go(World + "eat_room/chufang/bigfood").transform;
        Assert.True(big.gameObject.activeSelf);
        // The food is cloned under bigfood, which is switched on for it; the clone keeps Unity's
        // (Clone) suffix.
        Assert.Equal("food_21(Clone)", big.GetChild(0).name);
        Host.Run(3.5f);
        // Item 21 raises eat by 25 (60 to 85), against 20 for item 10.
        Assert.Equal(85, Need("eat"));
        Host.Run(6);
        // By 9.5 s the clone under bigfood is gone.
        Assert.Equal(0, big.childCount);
    }

    [Fact]
    public void OnlyAFreeCatIsFedAndThePlusSlotOpensTheFoodShop()
    {
        Home(("items_10", 2));
        Click("Canvas/MainUI/eat");
        // With one food stocked, slot 1 is already the plus slot, and pressing it opens the food
        // shop.
        Press(Slot(1));
        Assert.True(Active("Canvas/Shopping/Food"));
        // The second press comes while the cat is eating and is refused, so one item is used and
        // eat gains 20 once.
        Press(Slot(0));
        Press(Slot(0));
        Assert.Equal(1, Pref("cat1_items_10"));
        Host.Run(3.5f);
        Assert.Equal(80, Need("eat"));
    }

    [Fact]
    public void TheShitButtonBelowTwentySeatsTheCatAndTheTimersFillTheNeed()
    {
        // Below twenty the shit button both changes room and seats the cat, unlike the first test
        // at 60.
        Home(("state_shit", 10));
        Click("Canvas/MainUI/shit");
        Assert.Equal(3, Root.roomid);
        Assert.Equal(1, Cat.CatStateAnima);
        Assert.True(Playing("gotowc"));
        // At 7.5 s the need is still 10; by 11.5 s it is full.
        Host.Run(7.5f);
        Assert.Equal(10, Need("shit"));
        Host.Run(4);
        Assert.Equal(100, Need("shit"));
        // exp went from 0, which Returning leaves unset, to 90, the same as the points the need
        // gained.
        Assert.Equal(90, Pref("cat1_property_exp"));
        // The cat is free again by 15.4 s.
        Host.Run(3.9f);
        Assert.Equal(0, Cat.CatStateAnima);
    }

    [Fact]
    public void TheToiletShortcutMarksTheToiletAndSeatsTheCatBelowTwenty()
    {
        Home(("state_shit", 10));
        // state2 is a living-room shortcut that does what the shit button does below twenty: room
        // 3, the shit marker and a seated cat.
        Tap(World + "living_room/keting/state2");
        Assert.Equal(3, Root.roomid);
        Assert.Equal("shit", Marker());
        Assert.Equal(1, Cat.CatStateAnima);
    }

    [Fact]
    public void TheLidAndTheLitterBoxSeatTheCatBelowNinetyAndRefuseItAbove()
    {
        // 89 is below ninety, so the lid seats the cat; after 15.5 s the need is 100, and at 100
        // the litter box refuses with nottoeat.
        Home(("state_shit", 89));
        Click("Canvas/MainUI/bathe");
        // The bathe button is used here to reach room 3, where wc_door is.
        Tap(Wc + "wc_door");
        Assert.Equal(1, Cat.CatStateAnima);
        Host.Run(15.5f);
        Assert.Equal(100, Need("shit"));
        Assert.Equal(0, Cat.CatStateAnima);
        Tap(Wc + "maoshapen");
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.True(Playing("nottoeat"));
    }

    [Fact]
    public void ABathFoamsRinsesAndCleansTheCatThenGoesBackToTheWc()
    {
        // bathe at 20 gives the stained skin texture, which the rinse below swaps for the clean
        // one.
        Home(("state_bathe", 20));
        Click("Canvas/MainUI/bathe");
        Assert.Equal("Cat00_stain", Skin());
        // The tub sets state 30 and room 30, hiding Cat and showing Cat_Bathe with the batheroom
        // canvas.
        Tap(Wc + "yupen");
        Assert.Equal(30, Cat.CatStateAnima);
        Assert.Equal(30, Root.roomid);
        Assert.True(Active("Canvas/batheroom"));
        Assert.True(Active(World + "Cat_Bathe"));
        Assert.False(Active(World + "Cat"));
        var soap = Go(Wc + "zaojin");
        // The soap touches every blob in both holders, giving 60 foam.
        foreach (var blob in Blobs("PaoPao").Concat(Blobs("PaoPao1"))) Touch(soap, blob);
        Assert.Equal(60, Root.PaoPaoCount);
        Assert.True(Active(World + "Cat_Bathe/PaoPao1/paopao_0/paomo"));
        // Two taps on the bathing cat rinse the head foam 2.2 s later.
        Tap(World + "Cat_Bathe");
        Tap(World + "Cat_Bathe");
        Host.Run(2.3f);
        // The rinse takes the foam from 60 to 30 and bathe from 20 to 80.
        Assert.Equal(30, Root.PaoPaoCount);
        Assert.Equal(80, Need("bathe"));
        Assert.Equal("Cat00", Skin());
        var height = Go(Wc + "huasa").transform.position.y;
        // Holding the shower head must leave its height unchanged to three decimals.
        Hold(Wc + "huasa");
        Assert.Equal(height, Go(Wc + "huasa").transform.position.y, 3);
        // Its child huasa touching the PaoPao1 blobs clears the other 30 foam; with that bathe
        // reaches 100 and the bath task counts once.
        foreach (var blob in Blobs("PaoPao1")) Touch(Go(Wc + "huasa/huasa"), blob);
        Host.Release();
        Assert.Equal(0, Root.PaoPaoCount);
        Assert.Equal(100, Need("bathe"));
        Assert.Equal("100%", Text("Canvas/batheroom/Value"));
        Assert.Equal(1, Pref("cat1_task_finish3_count"));
        // BatheToWC is sent straight to GameData; it returns to room 3 with endbathe, and 3 s
        // later Cat is shown again and free.
        Send("GameData", "BatheToWC");
        Assert.Equal(3, Root.roomid);
        Assert.True(Playing("endbathe"));
        Host.Run(3);
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.True(Active(World + "Cat"));
    }

    [Fact]
    public void TheTubRefusesACatThatNeedsTheToilet()
    {
        Home(("state_shit", 10));
        Click("Canvas/MainUI/bathe");
        // shit at 10 makes the tub refuse: no state change, still room 3, nottoeat playing.
        Tap(Wc + "yupen");
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.Equal(3, Root.roomid);
        Assert.True(Playing("nottoeat"));
    }

    [Fact]
    public void TheLampPutsTheCatToBedWhereSleepRisesAndTheEnergyPotionWakesIt()
    {
        // The first lamp tap puts the cat to bed and counts the sleep task once.
        Home(("state_sleep", 30));
        Click("Canvas/MainUI/sleep");
        Tap(Lamp);
        Host.Step();
        Assert.Equal(1, Cat.CatStateAnima);
        Assert.True(Playing("jumpbed"));
        Assert.True(Active("Canvas/MainUI/SleepBG"));
        Assert.Equal(1, Pref("cat1_task_finish4_count"));
        // In bed sleep rises slowly: 30 to 31 over 12.2 s, with effect_sleep shown.
        Host.Run(12.2f);
        Assert.Equal(31, Need("sleep"));
        Assert.True(Active(World + "sleep_room/woshi/effect_sleep"));
        // NengLiangPotion costs 5 of cat1_coin_money (10 to 5) and within 3 s fills sleep to 100
        // and clears SleepBG and effect_sleep.
        Send("GameData", "NengLiangPotion");
        Assert.Equal(5, Pref("cat1_coin_money"));
        Host.Run(3);
        Assert.Equal(100, Need("sleep"));
        Assert.False(Active("Canvas/MainUI/SleepBG"));
        Assert.False(Active(World + "sleep_room/woshi/effect_sleep"));
    }

    [Fact]
    public void ATiredCatWillNotGetUpForTheLampButTheRestorePotionFillsEveryNeedAndWakesIt()
    {
        Home(("state_sleep", 10));
        Click("Canvas/MainUI/sleep");
        Tap(Lamp);
        Host.Run(7.2f);
        // This second lamp tap, 7.2 s after bedtime, tries to wake the cat; at sleep 10 it gets
        // nogetup and both hint texts, and the cat stays in state 1.
        Tap(Lamp);
        Assert.True(Playing("nogetup"));
        Assert.Equal(1, Cat.CatStateAnima);
        Assert.True(Active("Canvas/Hint"));
        Assert.Equal("茉莉累了", Text("Canvas/Hint/wantplay/Text"));
        Assert.Equal("来一瓶能量药水吧！", Text("Canvas/Hint/wantplay/Text2"));
        Host.Run(3.2f);
        Assert.True(Active("Canvas/MainUI/SleepBG"));
        // FuYuanPotion takes all 10 of cat1_coin_money and sets all five needs to 100 at once,
        // ending sleep with endsleep.
        Send("GameData", "FuYuanPotion");
        Assert.Equal(0, Pref("cat1_coin_money"));
        Assert.All(Needs, n => Assert.Equal(100, Need(n)));
        Assert.False(Active("Canvas/MainUI/SleepBG"));
        Assert.True(Playing("endsleep"));
    }

    [Fact]
    public void TooFewGemsOpenTheGemShopForTheEnergyPotionAndDoNothingForTheRestorePotion()
    {
        Home(("coin_money", 4), ("state_sleep", 30));
        // With 4 of cat1_coin_money, FuYuanPotion changes nothing and opens no shop, while
        // NengLiangPotion opens Shopping/Money and spends nothing.
        Send("GameData", "FuYuanPotion");
        Assert.Equal(30, Need("sleep"));
        Assert.False(Active("Canvas/Shopping"));
        Send("GameData", "NengLiangPotion");
        Assert.True(Active("Canvas/Shopping/Money"));
        Assert.Equal(4, Pref("cat1_coin_money"));
        Host.Run(3);
        Assert.Equal(30, Need("sleep"));
    }

    [Fact]
    public void EachBodyPartPlaysItsReactionAndTheTouchTaskCountsToFive()
    {
        Home();
        // Each body collider or box paired with the clip its tap plays; the loop waits 1.1 s
        // between taps.
        var parts = new[] { ("cat_foot", "touchfoot"), ("BrowBox", "touchhead"), ("EyeBox", "TouchEye"), ("LeftEarBox", "TouchLeftEar"), ("RightEarBox", "TouchRightEar"), ("BeardBox", "TouchBrow"), ("LeftHandBox", "TouchLeftFoot"), ("RightHandBox", "TouchRightFoot"), ("cat_tail", "touchtail"), ("cat_body", "touchbody") };
        foreach (var (part, clip) in parts)
        {
            Tap(World + "Cat/" + part);
            Assert.True(Playing(clip), part);
            Host.Run(1.1f);
        }
        // Ten taps leave the touch count at 5; the task is then counted finished once and the Task
        // canvas opens.
        Assert.Equal(5, Pref("cat1_task_type6_count"));
        Assert.Equal(1, Pref("cat1_task_finish6_count"));
        Assert.True(Active("Canvas/Task"));
    }

    [Fact]
    public void PettingIsRefusedWhileTheCatNeedsTheToilet()
    {
        Home(("state_shit", 10));
        Host.Run(1.1f);
        Tap(World + "Cat/cat_body");
        Assert.False(Playing("touchbody"));
        Assert.Equal(0, Pref("cat1_task_type6_count"));
    }

    [Fact]
    public void NeedsFallForTimeAwayAndWhilePlayingAndTurnTheBarRedBelowTwenty()
    {
        // Ten minutes offline cost each need one point at load, 21 to 20, and at 20 the eat bar is
        // not yet red.
        Home(("state_play", 21), ("state_eat", 21), ("state_shit", 21), ("state_bathe", 21), ("state_sleep", 21), ("offline_time", StampOf(DateTime.Now.AddMinutes(-10))));
        Assert.All(Needs, n => Assert.Equal(20, Need(n)));
        Assert.NotEqual("red", Go("Canvas/MainUI/eat/bg").GetComponent<Image>().sprite?.name);
        // Playing on takes each need one more point, to 19, and every bar's bg sprite then becomes
        // red.
        Host.Run(121, 0.5f);
        Assert.All(Needs, n => Assert.Equal(19, Need(n)));
        Assert.Equal("19%", Text("Canvas/MainUI/sleep/value"));
        Assert.All(Needs, n => Assert.Equal("red", Go("Canvas/MainUI/" + n + "/bg").GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void AGainGivesExpAndTheLevelsExpRaisesTheLevelWithItsAnimation()
    {
        Home(("property_exp", 90), ("state_sleep", 60));
        // Sleep gains 40 (60 to 100), so exp reaches 90 + 40 = 130; level 2 with 30 left means the
        // step from level 1 took 100.
        Send("GameData", "NengLiangPotion");
        Host.Run(2);
        Assert.Equal(100, Need("sleep"));
        Assert.Equal(2, Pref("cat1_property_level"));
        Assert.Equal(30, Pref("cat1_property_exp"));
        Assert.Equal("2", Text("Canvas/MainUI/head/lv"));
        Assert.Equal(0.2f, Go("Canvas/MainUI/head/exp").GetComponent<Image>().fillAmount, 4);
        // The level-up animation follows 2 s later, with CatStateAnima 103.
        Host.Run(2);
        Assert.True(Playing("Action41"));
        Assert.Equal(103, Cat.CatStateAnima);
    }

    [Fact]
    public void TheWantBubbleShowsTheMostPressingNeedUnderTwentyUntilItIsMet()
    {
        // Sleep comes before play in the code's order, though play is lower here.
        Home(("state_sleep", 15), ("state_play", 5));
        // Exactly one catwant child is shown: state4, for sleep, here.
        Assert.Equal(new[] { "state4" }, Wants());
        Assert.True(Playing("wantsleep"));
        Send("GameData", "NengLiangPotion");
        Host.Run(4);
        Assert.Equal(100, Need("sleep"));
        // Once sleep is met, play at 5 is the only need under twenty, and state5 shows.
        Assert.Equal(new[] { "state5" }, Wants());
    }
}
