/*
 * Checks both save helpers against the stores they write to. SaveLoad keeps each value as a
 * DES-encrypted string in PlayerPrefs and decrypts it on load. PlayerPrefsExtend spreads an
 * object's public fields over CryptoPrefs keys named prefix.field, and rebuilds the object from
 * those keys.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveHelperTests : GameTest
{
    [Fact]
    public void SaveLoadStoresValuesDesEncryptedAndGivesBackWhatWasSaved()
    {
        // The int 7 is stored as the encryption of its text "7", so LoadInt has to decrypt and
        // then parse to return 7.
        var save = new GameObject("SaveLoad").AddComponent<SaveLoad>();
        save.SaveString("cat_name", "Mimi");
        save.SaveInt("cat_level", 7);
        Assert.Equal(StringEncryption.EncryptDES("Mimi"), PlayerPrefs.GetString("cat_name"));
        Assert.Equal(StringEncryption.EncryptDES("7"), PlayerPrefs.GetString("cat_level"));
        Assert.Equal("Mimi", save.LoadString("cat_name"));
        Assert.Equal(7, save.LoadInt("cat_level"));
    }

    [Fact]
    public void PlayerPrefsExtendRoundTripsThePublicFieldsThroughCryptoPrefs()
    {
        PlayerPrefsExtend.Save("cat", new CatData { catid = 2, catexp = 30, catlevel = 4 });
        // Each field gets its own key, made of the prefix, a dot and the field name, so
        // "cat.catlevel" can be read directly.
        Assert.Equal(4, CryptoPrefs.GetInt("cat.catlevel", 0));
        var cat = PlayerPrefsExtend.GetValue<CatData>("cat");
        Assert.Equal((2, 30, 4), (cat.catid, cat.catexp, cat.catlevel));
    }

    public class Tuning { public string label; public float speed; public List<int> ids; }

    [Fact]
    public void StringAndFloatFieldsComeBackOtherFieldsAreSkippedAndUnsavedNamesGiveDefaults()
    {
        PlayerPrefsExtend.Save("tuning", new Tuning { label = "fast", speed = 2.5f, ids = new List<int> { 1 } });
        var back = PlayerPrefsExtend.GetValue<Tuning>("tuning");
        Assert.Equal(("fast", 2.5f), (back.label, back.speed));
        // The List<int> field is neither written nor read, so it stays null instead of coming back
        // with its one element.
        Assert.Null(back.ids);
        Assert.False(CryptoPrefs.HasKey("tuning.ids"));
        PlayerPrefsExtend.Save("unset", new Tuning { speed = 1.5f });
        // A label that was never set reads back as "", not null, and the float beside it is still
        // stored.
        Assert.Equal(("", 1.5f), (PlayerPrefsExtend.GetValue<Tuning>("unset").label, CryptoPrefs.GetFloat("unset.speed", 0)));
        // A prefix that was never saved yields "" for the string field and 0 for the int field.
        var none = PlayerPrefsExtend.GetValue<Base>("nobody");
        Assert.Equal(("", 0), (none.name, none.eat_value));
    }
}
