/*
 * Follows the play room: the toy bar built from owned-item keys, each toy's own cat animation and
 * its return to the normal cat, the ball game, the trampoline, the jigsaw and the mini-game entry.
 * Tests seed a returning save, enter the play room by WaitGoToPlayRoom or the living-room door,
 * and start a toy from its bar slot. They then send the animation-event messages the clips would
 * send. Most end by reading the play need after the count-up, so each toy's mood is checked as a
 * difference from the seeded value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    const string World = "MainGame/AllGameObject/";
    const string CatPath = World + "Cat", BallPath = World + "play_room/ball";
    /// <summary>
    /// Where the cat stands when it comes back from a toy in the play room.
    /// </summary>
    static readonly Vector3 Spot = new Vector3(0.11f, 0f, -16.37f);
    static Transform CatT => Go(CatPath).transform;

    /// <summary>A returning player with these toys (one each), already in the play room.</summary>
    static void InPlayRoom(params string[] toys) => InPlayRoom(60, toys);
    /// <summary>
    /// Seeds the play need (60 unless given), sets each named item key to 1, then sends
    /// WaitGoToPlayRoom so the test starts in the play room.
    /// </summary>
    static void InPlayRoom(int play, params string[] toys)
    {
        Returning(50, _ => { CryptoPrefs.SetInt("cat1_state_play", play); foreach (var t in toys) CryptoPrefs.SetInt(t, 1); });
        Send("GameData", "WaitGoToPlayRoom");
    }

    /// <summary>The toy bar slot of toy id: the "toy_item_" clones share a name, so by order.</summary>
    static GameObject Slot(int id) => Go("Canvas/toolbar/plays/Viewport/Content").transform.GetChild(id - 1).gameObject;
    static void UseToy(int id) => Click(Slot(id));
    /// <summary>
    /// Checks the animator's current state on layer 0 only.
    /// </summary>
    static bool Playing(string path, string state) => Go(path).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    /// <summary>The play need once the count-up of a gain has run.</summary>
    static int PlayAfterCountUp() { Host.Run(4, 0.1f); return Pref("cat1_state_play"); }

    [Fact]
    public void TheToyBarShowsOwnedToysAndAToyPlayedForItsTimeAddsItsMood()
    {
        Returning(50, _ => CryptoPrefs.SetInt("cat1_items_51", 2));
        // There is one slot per toy in Res.ToyInfos, but only owned toys show; here that is only
        // slot 2, for cat1_items_51 with a count of 2.
        Assert.Equal(Res.ToyInfos.Count, Go("Canvas/toolbar/plays/Viewport/Content").transform.childCount);
        for (int id = 1; id <= Res.ToyInfos.Count; id++) Assert.Equal(id == 2, Slot(id).activeSelf);
        Assert.Equal("X2", Slot(2).GetComponent<ToyItem>().Toy_Count.text);

        Tap(World + "living_room/keting/door");
        Host.Run(1, 0.1f);
        Assert.Equal(4, Root.roomid);
        Assert.True(Active("Canvas/playroom"));
        UseToy(2);
        // Using a toy spends one of it, so X2 becomes X1.
        Assert.Equal("X1", Slot(2).GetComponent<ToyItem>().Toy_Count.text);
        Until(() => Active(World + "PlayCat/boxcat"));
        Assert.False(Active(CatPath));
        Assert.True(Playing(World + "PlayCat/boxcat", "PlayBox"));
        // Once the box's time has run, boxcat hides, the regular cat is back and CatStateAnima is
        // 0 again.
        Host.Run(9, 0.1f);
        Assert.False(Active(World + "PlayCat/boxcat"));
        Assert.True(Active(CatPath));
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.Equal(60 + 20, PlayAfterCountUp()); // the box's mood in Config.xml
    }

    [Fact]
    public void TheCatTeaserEndsAfterItsTimeAddsItsMoodAndFreesTheCat()
    {
        InPlayRoom("cat1_items_55", "cat1_items_51");
        // Two toys are owned so that, after the teaser frees the cat, the box can start straight
        // away.
        UseToy(5);
        Until(() => Active(World + "PlayCat/teasercat"));
        Assert.True(Playing(World + "PlayCat/teasercat", "PlayBang"));
        Host.Run(10, 0.1f);
        Assert.False(Active(World + "PlayCat/teasercat"));
        Assert.True(Active(CatPath));
        Assert.Equal(60 + 25, PlayAfterCountUp()); // the teaser's mood in Config.xml
        UseToy(2);
        Until(() => Active(World + "PlayCat/boxcat"));
    }

    [Fact]
    public void ATiredCatDoesNotGoToThePlayRoom()
    {
        // A sleep need of 10 stops the door: the room stays 0, the play room UI stays hidden and
        // the hint panel shows instead.
        Returning(50, _ => CryptoPrefs.SetInt("cat1_state_sleep", 10));
        Tap(World + "living_room/keting/door");
        Host.Run(1.5f, 0.1f);
        Assert.Equal(0, Root.roomid);
        Assert.False(Active("Canvas/playroom"));
        Assert.True(Active("Canvas/Hint"));
        Assert.Equal("茉莉累了", Text("Canvas/Hint/wantplay/Text"));
        Assert.Equal(0, Cat.CatStateAnima);
    }

    /// <summary>Toy 1 from the bar: the cat walks to the ball's spot and the ball becomes tappable.</summary>
    static Transform StartBallGame()
    {
        // Toy 1, owned through cat1_items_53, is the ball; its collider turns on once the cat has
        // walked to (0.1101, 0, -1).
        InPlayRoom("cat1_items_53");
        UseToy(1);
        Until(() => Go(BallPath).GetComponent<Collider>().enabled);
        Assert.Equal(new Vector3(0.1101f, 0f, -1f), CatT.position);
        return Go(BallPath).transform;
    }

    /// <summary>A tap throws the ball; where it reaches the cat, the contact and the "ballup" clip's event throw it back.</summary>
    static void ThrowAndCatch(Transform ball)
    {
        Tap(BallPath);
        // Waits for the thrown ball to pass z -1.5 near the cat before sending the contact and
        // clip-event messages.
        Until(() => ball.position.z > -1.5f);
        Send("GameData", "touchball");
        Send("GameData", "setCatPosition");
    }

    [Fact]
    public void TheBallGameEndsAfterTwelveCatchesAndTheCatWalksBackWithItsMood()
    {
        var ball = StartBallGame();
        // Each catch raises CatTouchBall by one. Waiting for z < -9.5 lets the ball come back
        // before the next tap.
        for (int hit = 1; hit <= 12; hit++)
        {
            ThrowAndCatch(ball);
            Assert.Equal(hit, Cat.CatTouchBall);
            Until(() => ball.position.z < -9.5f);
        }
        // After the twelfth return the ball hides and CatTouchBall resets to 0. The cat walks back
        // to Spot in idle0, having gained 15 mood.
        Host.Run(0.7f, 0.1f);
        Assert.False(Active(BallPath));
        Assert.Equal(0, Cat.CatTouchBall);
        Until(() => Cat.CatStateAnima == 0);
        Assert.Equal(Spot, CatT.position);
        Assert.True(Playing(CatPath, "idle0"));
        Assert.Equal(60 + 15, PlayAfterCountUp());
    }

    [Fact]
    public void ATapBeforeTheBallIsBackIsIgnoredAndABallLetPastEndsTheRound()
    {
        var ball = StartBallGame();
        ThrowAndCatch(ball);
        // This tap comes while the ball is still out, so it does not throw again; the ball flies
        // past z -25, hides and ends the round with the same 15 mood.
        Tap(BallPath);
        Until(() => !Active(BallPath));
        Assert.True(ball.position.z < -25f);
        Assert.Equal(0, Cat.CatTouchBall);
        Until(() => Cat.CatStateAnima == 0);
        Assert.Equal(Spot, CatT.position);
        Assert.Equal(60 + 15, PlayAfterCountUp());
    }

    [Fact]
    public void BallWalkingCirclesUntilItsDownClipThenTheCatWalksBackWithItsMood()
    {
        const string cai = World + "PlayCat/Cat_Cai";
        InPlayRoom("cat1_items_57");
        UseToy(7);
        Until(() => Active(cai));
        Assert.False(Active(CatPath));
        Assert.True(Playing(cai, "jumpball"));
        // Polls with a 0.25 s step until the down clip plays, by which time the ball-walking cat
        // has left Spot.
        Until(() => Playing(cai, "down"), 0.25f);
        var end = Go(cai).transform.position;
        Assert.NotEqual(Spot, end);
        Send(cai, "GoToIdle"); // the "down" clip's animation event
        Assert.False(Active(cai));
        Assert.True(Active(CatPath));
        Until(() => Cat.CatStateAnima == 0);
        Assert.Equal(Spot, CatT.position);
        Assert.Equal(60 + 30, PlayAfterCountUp());
    }

    [Fact]
    public void TheSlideAndTheSwingShowTheirCatAndTheirEndAddsTheirMood()
    {
        const string slider = World + "PlayCat/Cat_Slider", swing = World + "PlayCat/Cat_Swing";
        // Play starts at 20 here: the slide adds 30 to reach 50 and the swing another 30 to reach
        // 80. The toolbar is hidden only while the slide plays.
        InPlayRoom(20, "cat1_items_58", "cat1_items_59");
        UseToy(8);
        Until(() => Active(slider));
        Assert.False(Active(CatPath));
        Assert.False(Active("Canvas/toolbar"));
        Assert.True(Playing(slider, "CatSlider"));
        Send("GameData", "SliderReturn"); // the slide clip's animation event
        Assert.False(Active(slider));
        Assert.True(Active(CatPath));
        Assert.True(Active("Canvas/toolbar"));
        Assert.Equal(20 + 30, PlayAfterCountUp());

        UseToy(9);
        Until(() => Active(swing));
        // The swing sets CatStateAnima to 104 and waits on its Finish parameter; tapping the plane
        // sets Finish true, and SwingReturn then restores the cat.
        Assert.Equal(104, Cat.CatStateAnima);
        Assert.True(Playing(swing, "StartSwing"));
        var anim = Go(swing).GetComponent<Animator>();
        Assert.Equal(false, Host.Parameter(anim, "Finish"));
        Tap(World + "play_room/youlechang/Plane");
        Assert.Equal(true, Host.Parameter(anim, "Finish"));
        Send("GameData", "SwingReturn"); // the swing's end clip's animation event
        Assert.False(Active(swing));
        Assert.True(Active(CatPath));
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.Equal(50 + 30, PlayAfterCountUp());
    }

    [Fact]
    public void TheTrampolineTapShowsItsCatAndReturnGoesBackToThePlayRoom()
    {
        const string beng = World + "PlayCat/Cat_Beng";
        InPlayRoom();
        // The trampoline starts from a tap on its indicator without a toy, sets CatStateAnima 103
        // and BengId 1. Its return adds no mood, so play stays at 60.
        Tap(World + "play_room/youlechang/Indicator");
        Assert.True(Active(beng));
        Assert.Same(Go(beng), Cat.bengcat);
        Assert.False(Active(CatPath));
        Assert.True(Active("Canvas/playroom/beng"));
        Assert.False(Active("Canvas/toolbar"));
        Assert.True(Playing(beng, "Beng1"));
        Assert.Equal(1, Host.Parameter(Go(beng).GetComponent<Animator>(), "BengId"));
        Assert.Equal(103, Cat.CatStateAnima);
        Send("GameData", "TrampolineReturn");
        Assert.False(Active(beng));
        Assert.True(Active(CatPath));
        Assert.True(Active("Canvas/playroom/play"));
        Assert.True(Active("Canvas/toolbar"));
        Assert.Equal(0, Cat.CatStateAnima);
        Assert.Equal(60, PlayAfterCountUp());
    }

    /// <summary>The piece in play: the one still draggable.</summary>
    static GameObject Piece()
    {
        // Placed pieces have their UGUIDrag disabled, so the first child of Canvas/Jigsaw with an
        // enabled one is the piece still to place; null once the picture is done.
        foreach (Transform t in Go("Canvas/Jigsaw").transform)
            if (t.GetComponent<UGUIDrag>() != null && t.GetComponent<UGUIDrag>().enabled) return t.gameObject;
        return null;
    }
    /// <summary>The cell a piece belongs on, as its picture part shows ("dog_4").</summary>
    static int CellOf(GameObject piece) => int.Parse(piece.GetComponent<Image>().sprite.name.Split('_')[1]);

    /// <summary>The piece dragged onto that cell's screen point, where it touches the cell.</summary>
    static void Drop(GameObject piece, int cell)
    {
        // Drag moves the piece to the cell's screen point, and Touch reports its contact with the
        // cell. Host.Step then runs one frame before the caller reads the result.
        var c = Go("Canvas/Jigsaw/Jigsaw/jigsaw_" + cell);
        Host.Drag(piece, Host.ScreenPoint(c));
        Touch(piece, c);
        Host.Step();
    }
    /// <summary>
    /// Piece() is read again after every drop because a correct drop disables that piece, and the
    /// loop stops once none is draggable.
    /// </summary>
    static void FinishPicture() { for (var p = Piece(); p != null; p = Piece()) Drop(p, CellOf(p)); }

    [Fact]
    public void TheJigsawSnapsEachPieceOnItsCellAndPaysByPicturesDone()
    {
        Returning();
        Tap(World + "living_room/keting/GoToJigsaw");
        Assert.True(Active("Canvas/Jigsaw"));
        var piece = Piece();
        Assert.Equal("0", piece.name);
        // (cell + 1) % 9 picks a wrong cell among the nine; for example, cell 8 gives 0. The piece
        // jumps back to (-676, -302, 0) and stays in play.
        Drop(piece, (CellOf(piece) + 1) % 9);
        Assert.Equal(new Vector3(-676f, -302f, 0f), piece.transform.localPosition);
        Assert.Same(piece, Piece());
        Drop(piece, CellOf(piece));
        Assert.False(piece.GetComponent<UGUIDrag>().enabled);
        Assert.NotEqual(new Vector3(-676f, -302f, 0f), piece.transform.localPosition);
        Assert.NotNull(Piece());
        FinishPicture();
        Assert.Null(Piece());
        // A finished picture counts one type 2 task and offers both Next and Finish.
        Assert.Equal(1, Pref("cat1_task_type2_count"));
        Assert.True(Active("Canvas/Jigsaw/Jigsaw/ToNext/Next"));
        Assert.True(Active("Canvas/Jigsaw/Jigsaw/ToNext/Finish"));

        // Next destroys the old pieces and deals the next picture, whose first piece is named 1.
        Send("GameData", "GotOneFinish"); // Next
        Assert.True(piece == null);
        Assert.Equal("1", Piece().name);
        Assert.False(Active("Canvas/Jigsaw/Jigsaw/ToNext/Next"));
        FinishPicture();
        Send("GameData", "FinishGotReward"); // Finish
        Assert.True(Active("Canvas/LevelUp"));
        // Finish opens the popup, but the gold arrives only on CloseEffect: 45 for two pictures,
        // compared with 20 for one and 70 for three below.
        Assert.Equal(0, Pref("cat1_coin_golds"));
        Send("GameData", "CloseEffect");
        Assert.Equal(45, Pref("cat1_coin_golds"));
        Assert.False(Active("Canvas/Jigsaw"));
        Assert.True(Active("Canvas/MainUI"));
        Assert.Equal(60 + 20, PlayAfterCountUp());
    }

    [Fact]
    public void TheFirstPictureFromTheLivingRoomKeepsItsFinishAndPays()
    {
        Returning();
        Tap(World + "living_room/keting/GoToJigsaw");
        FinishPicture();
        // One second later Finish is still offered for the first picture.
        Host.Run(1);
        Assert.True(Active("Canvas/Jigsaw/Jigsaw/ToNext/Finish"));
        Send("GameData", "FinishGotReward");
        Send("GameData", "CloseEffect");
        Assert.Equal(20, Pref("cat1_coin_golds"));
    }

    [Fact]
    public void AfterTheThirdPictureOnlyFinishIsOfferedAndItPaysTheMost()
    {
        Returning();
        Tap(World + "living_room/keting/game_machines");
        Send("GameData", "ShowJigsaw"); // the little-game panel's jigsaw button
        // Entered from the little-game panel: after pictures 1 and 2 Next shows, and after the
        // third only Finish remains.
        for (int n = 1; n <= 3; n++)
        {
            FinishPicture();
            Assert.Equal(n < 3, Active("Canvas/Jigsaw/Jigsaw/ToNext/Next"));
            if (n < 3) Send("GameData", "GotOneFinish");
        }
        Send("GameData", "FinishGotReward");
        Send("GameData", "CloseEffect");
        Assert.Equal(70, Pref("cat1_coin_golds"));
        Assert.Equal(60 + 30, PlayAfterCountUp());
    }

    [Fact]
    public void TheMiniGameFromTheMainSceneCountsItsTaskAndLoadsTheRound()
    {
        Returning();
        // The loading key is set to 1 first so the check that GoToMiNiGame clears it to 0 means
        // something; the call also counts a type 2 task and loads LoadingMini.
        CryptoPrefs.SetInt("cat1_minigame_loading", 1);
        Send("GameData", "GoToMiNiGame");
        Assert.Equal("LoadingMini", Host.LoadedScene);
        Assert.Equal(0, Pref("cat1_minigame_loading"));
        Assert.Equal(1, Pref("cat1_task_type2_count"));
    }
}
