/*
 * Drives the shooting mini-game. Each round boots the game, sends LoadToMiniGame, then steps time
 * to follow the countdown, bullets, enemies, score, hp icons and end reward. OuterSpace on the
 * Canvas holds the round's GameType, which is 1 during the countdown and after the round ends and
 * 0 while playing. It also holds Score and the HpChange and GameOver entry points. TagSearch finds
 * the spawned objects by walking the Canvas hierarchy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests : GameTest
{
    static OuterSpace Space => Script<OuterSpace>("Canvas");
    static GameObject[] All(string tag) => Go("Canvas").GetComponentsInChildrenTagged(tag);

    /// <summary>
    /// Loading through the loader stores cat1_minigame_loading as 1, and QuitMiniGame later uses
    /// that key to choose which scene to return to.
    /// </summary>
    void StartRound()
    {
        Boot();
        Send("Loader", "LoadToMiniGame");
        Assert.Equal("LoadingMini", Host.LoadedScene);
        Assert.Equal(1, Pref("cat1_minigame_loading"));
    }

    [Fact]
    public void ARoundCountsDownSpawnsEnemiesAndAutoFires()
    {
        StartRound();
        // The countdown lasts about 3 s: at 2.9 s GameType is still 1 and no bullets exist, and by
        // 3.1 s it is 0.
        Host.Run(2.9f);
        Assert.Equal(1, Space.GameType);
        Assert.Empty(All("bullet"));
        Host.Run(0.2f);
        Assert.Equal(0, Space.GameType);
        Host.Run(2.0f);
        // Two seconds into play the two-minute timer reads 1:58 and the auto-fire has put 3 to 5
        // bullets up.
        Assert.Equal("1:58", Text("Canvas/LessTimeText"));
        Assert.InRange(All("bullet").Length, 3, 5);
        Assert.NotEmpty(All("enemy").Concat(All("rocket")));
    }

    [Fact]
    public void ABulletKillsAnEnemyWhichDropsAGemWorthItsPoints()
    {
        StartRound();
        Host.Run(3.2f);
        var enemy = Object.Instantiate(Resources.Load("Enemys")) as GameObject;
        enemy.GetComponent<Enemy>().ShowEnemy(3, Vector3.zero);
        Touch(All("bullet")[0], enemy);
        Host.Step();
        Assert.True(enemy == null);
        var gem = All("reward").Single();
        Touch(Go("Canvas/player"), gem);
        Host.Step();
        // Picking up the gem adds between 1 and 6 points to Score, and ScoreText shows the same
        // number.
        Assert.InRange(Space.Score, 1, 6);
        Assert.Equal(Space.Score.ToString(), Text("Canvas/ScoreText"));
    }

    [Fact]
    public void HitsCostHpAndTheLastOneEndsTheRoundWithTheRewardForTheCat()
    {
        CryptoPrefs.SetInt("cat1_property_exp", 5);
        StartRound();
        Host.Run(3.2f);
        Space.Score = 100;
        // Each contact takes one hp icon away, with 1.1 s run between hits, and the fifth ends the
        // round.
        for (int hp = 4; hp >= 0; hp--)
        {
            var enemy = Object.Instantiate(Resources.Load("Enemys")) as GameObject;
            enemy.GetComponent<Enemy>().ShowEnemy(1, Vector3.zero);
            Touch(Go("Canvas/player"), enemy);
            Assert.Equal(hp, Enumerable.Range(0, 5).Count(i => Active("Canvas/Hp/hp_" + i)));
            Host.Run(1.1f);
        }
        Assert.Equal(1, Space.GameType);
        Assert.True(Active("Canvas/win"));
        Host.Run(2f);
        Assert.True(Active("Canvas/win/Bg/Stars/star_0"));
        Assert.False(Active("Canvas/win/Bg/Stars/star_1"));
        // A score of 100 earns one star and 11, which is paid as gold and added to the 5 exp
        // seeded before the round.
        Assert.Equal(5 + 11, Pref("cat1_property_exp"));
        Assert.Equal(11, Pref("cat1_coin_golds"));
        Assert.Equal("+11", Text("Canvas/Golds"));
    }

    [Fact]
    public void TimeOutGivesThreeStarsAndWithoutACatTheRewardWaitsInItsOwnKeys()
    {
        StartRound();
        Host.Run(3.2f);
        // A score of 200 held until the 140 s timeout earns three stars and 26. With no cat save
        // the reward goes to the cat1_nocatmini_ keys and cat1_property_exp stays unset.
        Space.Score = 200;
        Host.Run(140f, 0.1f);
        Assert.Equal(1, Space.GameType);
        Assert.True(Active("Canvas/win/Bg/Stars/star_2"));
        Assert.Equal(26, Pref("cat1_nocatmini_exp"));
        Assert.Equal(26, Pref("cat1_nocatmini_golds"));
        Assert.False(CryptoPrefs.HasKey("cat1_property_exp"));
    }

    [Fact]
    public void RestartStartsANewRoundAndQuitGoesBackWhereItCameFrom()
    {
        StartRound();
        Host.Run(3.2f);
        Space.GameOver();
        Send("Canvas", "Restart");
        Assert.False(Active("Canvas/win"));
        Assert.Equal(0, Space.Score);
        Host.Run(3.1f);
        Assert.Equal(0, Space.GameType);
        Send("Canvas", "QuitMiniGame");
        Assert.Equal("loading", Host.LoadedScene);

        // With the loading key set to 0, quitting goes to StartLoading instead of loading, shows
        // the Discount panel and clears showgift.
        CryptoPrefs.SetInt("cat1_minigame_loading", 0);
        Host.LoadScene("LoadingMini");
        Send("Canvas", "QuitMiniGame");
        Assert.Equal("StartLoading", Host.LoadedScene);
        Assert.True(Active("Canvas/Discount"));
        Assert.Equal(0, Pref("cat1_minigame_showgift"));
    }

    [Fact]
    public void FromTheSecondLossInASessionTheAndroidSideShowsAnAd()
    {
        StartRound();
        Host.Run(3.2f);
        // Each HpChange(-5) loses the round, and ShowADFailed is counted only from the second
        // loss.
        Space.HpChange(-5);
        Assert.Equal(0, Count("ShowADFailed"));
        Space.HpChange(-5);
        Assert.Equal(1, Count("ShowADFailed"));
    }
}

static class TagSearch
{
    /// <summary>
    /// Walks all descendants of root depth-first, excluding root itself, and collects each
    /// GameObject whose tag matches, in hierarchy order.
    /// </summary>
    public static GameObject[] GetComponentsInChildrenTagged(this GameObject root, string tag)
    {
        var found = new System.Collections.Generic.List<GameObject>();
        void Walk(Transform t) { foreach (Transform c in t) { if (c.gameObject.tag == tag) found.Add(c.gameObject); Walk(c); } }
        Walk(root.transform);
        return found.ToArray();
    }
}
