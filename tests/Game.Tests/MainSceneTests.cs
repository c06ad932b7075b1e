/*
 * Checks what the main scene shows once loaded, first for a new cat and then for a returning save.
 * GameTest helpers seed CryptoPrefs, load the scene and read UI text and stored prefs. NewCat
 * starts with no save. Returning takes a need value and a callback that writes save keys.
 */
using System;
using UnityEngine;
using Xunit;

public class MainSceneTests : GameTest
{
    [Fact]
    public void FirstStartShowsTheGuideWithTheStatButtonsHiddenAndTheFreshCoins()
    {
        NewCat();
        Assert.Equal("StartLoading", Host.LoadedScene);
        Assert.True(Active("Canvas/Guides"));
        foreach (var need in new[] { "play", "eat", "sleep", "bathe", "shit" }) Assert.False(Active("Canvas/MainUI/" + need));
        Assert.Equal("0", Text("Canvas/MainUI/gold/Text"));
        Assert.Equal("10", Text("Canvas/MainUI/money/Text"));
        Assert.Equal("1", Text("Canvas/MainUI/head/lv"));
        Host.Run(5);
    }

    [Fact]
    public void ReturningPlayerGetsTheSaveBackLessTheTimeAwayAndTheDailyPanels()
    {
        Returning(50, _ =>
        {
            CryptoPrefs.SetInt("cat1_property_level", 3);
            CryptoPrefs.SetInt("cat1_property_exp", 5);
            CryptoPrefs.SetInt("cat1_offline_time", StampOf(DateTime.Now.AddMinutes(-100)));
            CryptoPrefs.SetInt("cat1_magic_count", 0);
        });
        Assert.Equal("3", Text("Canvas/MainUI/head/lv"));
        Assert.Equal(5, Pref("cat1_property_exp"));
        Assert.Equal(50, Pref("cat1_state_eat"));
        Assert.Equal("50%", Text("Canvas/MainUI/eat/value"));
        Assert.True(Active("Canvas/SignReward"));
        Assert.Equal(6, Go("Canvas/Task/Scroll View/Viewport/Content").transform.childCount);
        // cat1_magic_count was seeded as 0 and reads 2 after loading, so the daily free draws have
        // been refilled.
        Assert.Equal(2, Pref("cat1_magic_count"));
        Assert.False(Active("Canvas/Guides"));
        // Advances 121 s in 0.5 s frames, after which the eat need has dropped one point, from 50
        // to 49.
        Host.Run(121, 0.5f);
        Assert.Equal(49, Pref("cat1_state_eat"));
    }
}
