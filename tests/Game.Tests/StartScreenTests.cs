/*
 * Tests drive the start screen through the shared GameTest harness: Boot brings it up, Send
 * delivers named messages to Loader, Click and Key simulate input, and Active, Pref, Count and
 * Host read back panels, encrypted prefs, recorded counts and scene loads.
 */
using UnityEngine;
using Xunit;

public class StartScreenTests : GameTest
{
    [Fact]
    public void BootShowsTheStartPanelInChinese()
    {
        Boot();
        Assert.Equal("loading", Host.LoadedScene);
        Assert.True(Active("Canvas/Start"));
        Assert.False(Active("Canvas/Select"));
        Assert.False(Active("Canvas/Loading"));
        // The _c variants are shown and the _e variants hidden after boot.
        Assert.True(Active("Canvas/Start/Logo_c"));
        Assert.False(Active("Canvas/Start/Logo_e"));
        Assert.False(Active("Canvas/Select/Buy_e"));
    }

    [Fact]
    public void NewGameWritesTheFreshSaveOnceAndCarriesMiniGameEarningsOver()
    {
        Boot();
        // Mini-game earnings saved beforehand become the new save's exp 7 and golds 9, and the
        // mini-game exp key drops to 0.
        CryptoPrefs.SetInt("cat1_nocatmini_exp", 7);
        CryptoPrefs.SetInt("cat1_nocatmini_golds", 9);
        Send("Loader", "start_game");
        Assert.True(Active("Canvas/Select"));
        Click("Canvas/Select/Buy");
        Assert.Equal("cat1", CryptoPrefs.GetString("player_cat1", ""));
        // A fresh save starts at level 1, money 10 and eat 20.
        Assert.Equal(1, Pref("cat1_property_level"));
        Assert.Equal(10, Pref("cat1_coin_money"));
        Assert.Equal(20, Pref("cat1_state_eat"));
        Assert.Equal(7, Pref("cat1_property_exp"));
        Assert.Equal(9, Pref("cat1_coin_golds"));
        Assert.Equal(0, Pref("cat1_nocatmini_exp"));
        Assert.Equal("StartLoading", Host.LoadedScene);
    }

    [Fact]
    public void ASecondSelectAndADoubleStartDoNothing()
    {
        Boot();
        Send("Loader", "start_game");
        Send("Loader", "start_game");
        // A second start_game leaves the ShowADMain count at 1.
        Assert.Equal(1, Count("ShowADMain"));
        Go("Canvas/Select/Buy").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // Money set to 99 between the clicks proves Buy_e does not rewrite the save, which would
        // reset it to 10.
        CryptoPrefs.SetInt("cat1_coin_money", 99);
        Go("Canvas/Select/Buy_e").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal(99, Pref("cat1_coin_money"));
    }

    [Fact]
    public void ContinueWithASaveGoesStraightToTheMainScene()
    {
        // An existing player_cat1 key makes start_game skip Select and load StartLoading directly.
        CryptoPrefs.SetString("player_cat1", "cat1");
        Boot();
        Send("Loader", "start_game");
        Assert.Equal("StartLoading", Host.LoadedScene);
    }

    [Fact]
    public void MusicButtonFlipsTheSettingTheSourceAndTheIcons()
    {
        Boot();
        var source = Go("Loader").GetComponent<AudioSource>();
        Assert.True(source.enabled);
        Send("Loader", "SetMusic");
        // A value of 1 means muted: the source is disabled and the Musicc icon shown, and 0
        // re-enables it.
        Assert.Equal(1, Pref("cat1_setting_music"));
        Assert.False(source.enabled);
        Assert.True(Active("Canvas/Start/Musicc"));
        Assert.False(Active("Canvas/Start/Music"));
        Send("Loader", "SetMusic");
        Assert.Equal(0, Pref("cat1_setting_music"));
        Assert.True(source.enabled);
    }

    [Fact]
    public void BackKeyAsksTheAndroidSideAndItsAnswerShowsTheQuitDialog()
    {
        Boot();
        Key(KeyCode.Escape);
        // Escape only records the request; the dialog waits for QuitCallBack.
        Assert.Equal(1, Count("OnQuitLoad"));
        Assert.False(Active("Canvas/ReturnTT"));
        Send("Loader", "QuitCallBack");
        Assert.True(Active("Canvas/ReturnTT"));
        Send("Loader", "CloseReturn");
        Assert.False(Active("Canvas/ReturnTT"));
        // CloseReturn hides the dialog without quitting, while ContinueReturn requests the quit.
        Assert.False(Host.QuitRequested);
        Send("Loader", "ContinueReturn");
        Assert.True(Host.QuitRequested);
    }
}
