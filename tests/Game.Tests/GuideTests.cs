using System.Linq;
using UnityEngine;
using Xunit;

public class GuideTests : GameTest
{
    const string World = "MainGame/AllGameObject/";
    /// <summary>A tap on the guide overlay (its OnClick).</summary>
    static void Guide() => Send("GameData", "GuideButten");
    static int Step => Pref("cat1_newplay_step");
    static GameObject[] Blobs => new[] { "PaoPao", "PaoPao1" }.SelectMany(h => Go(World + "Cat_Bathe/" + h).transform.Cast<Transform>()).Select(t => t.gameObject).ToArray();

    [Fact]
    public void AFreshCatIsLedThroughEveryCareJobToStepFifty()
    {
        NewCat();
        Guide();                                    // 0: pet the head
        Host.Run(6.1f);
        Assert.Equal(2, Step);                      // 1 moves on once the cat is idle
        Guide();                                    // 2: the eat button
        Assert.Equal(1, Root.roomid);
        Guide(); Guide(); Guide();                  // 3: the food shop, a free cat food, close
        Assert.Equal(4, Step);
        Assert.Equal(1, Pref("cat1_items_10"));
        Guide();                                    // 4: the food into the bowl
        Host.Run(12.2f);
        Assert.Equal(40, Pref("cat1_state_eat"));
        Guide();                                    // 5: the shit button
        Guide();                                    // 6: the cat on the toilet
        Assert.Equal(3, Root.roomid);
        Host.Run(15.5f);
        Assert.Equal(100, Pref("cat1_state_shit"));
        Guide();                                    // 7: the bathtub
        Assert.Equal(30, Root.roomid);
        foreach (var blob in Blobs) Touch(Go(World + "bath_room/weishengjian/zaojin"), blob);
        Host.Run(0.1f);
        Hold(World + "bath_room/weishengjian/huasa");
        foreach (var blob in Blobs) Touch(Go(World + "bath_room/weishengjian/huasa/huasa"), blob);
        Host.Release();
        Host.Step();
        Assert.Equal(100, Pref("cat1_state_bathe"));
        Guide();                                    // 8: back to the WC
        Assert.Equal(9, Step);
        Host.Run(3.1f);
        Guide();                                    // 9: the sleep button
        Assert.Equal(2, Root.roomid);
        Guide();                                    // 10: to bed, then the energy potion
        Host.Run(1.1f);
        Guide();
        Assert.Equal(5, Pref("cat1_coin_money"));
        Host.Run(15.1f);
        Assert.Equal(11, Step);
        Assert.Equal(100, Pref("cat1_state_sleep"));
        Guide();                                    // 11: the play button
        Assert.Equal(0, Root.roomid);
        Guide();                                    // 12: the door, then the ball
        Host.Run(4.1f);                             // in the play room; step 10's bedtime timers are over
        Assert.Equal(4, Root.roomid);
        Guide();
        var ball = Go(World + "play_room/ball").transform;
        Until(() => ball.GetComponent<Collider>().enabled);
        Tap(World + "play_room/ball");              // thrown into a lane
        Until(() => ball.position.z > -1.5f);
        Send("GameData", "touchball");              // the contact and the "ballup" clip's event
        Send("GameData", "setCatPosition");
        Until(() => Cat.CatStateAnima == 0);        // let past: the round ends and the cat walks back
        Guide(); Guide();                           // back to the living room
        Assert.Equal(13, Step);
        Assert.Equal(0, Root.roomid);
        Host.Run(1.1f);
        Guide();                                    // 13: the gift box
        Host.Run(3);
        Assert.True(Active("Canvas/LevelUp"));
        Send("GameData", "CloseEffect");
        Assert.Equal(50, Step);
        Assert.False(Active("Canvas/Guides"));
        Assert.All(new[] { "play", "eat", "shit", "bathe", "sleep" }, n => Assert.Equal(50, Pref("cat1_state_" + n)));
        // The guide's exp raised the level: the level-up animation holds the cat until its clip's
        // end event, its popup pays the level's reward on its close button, then the sign-in
        // panel opens 10 s after the gift.
        Assert.Equal(3, Pref("cat1_property_level"));
        Assert.Equal(103, Cat.CatStateAnima);
        Assert.True(Active("Canvas/LevelUp/level_bg"));
        int gold = Pref("cat1_coin_golds");
        Send("GameData", "CloseEffect");
        Assert.Equal(gold + 30, Pref("cat1_coin_golds"));
        Send("GameData", "happyplayend");
        Host.Run(9.5f);
        Assert.False(Active("Canvas/SignReward"));
        Host.Run(0.5f);
        Assert.True(Active("Canvas/SignReward"));
    }
}
