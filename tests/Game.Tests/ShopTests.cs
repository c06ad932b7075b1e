/*
 * Drives the shop, offer and purchase flows of a returning player end to end through the scene.
 * Each test seeds coins and flags in CryptoPrefs through the callback passed to Returning. It then
 * sends the messages that buttons and the platform side send to GameData or to shop tiles, and
 * checks stored prefs, visible texts and which panels are active. Store purchases take two steps:
 * tapping a pack only asks the platform, and goods are granted only by a later paycallback
 * carrying an "IAP_" id. Counts of platform calls show which payment requests, banners and videos
 * were made.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Scene-path prefixes for the shopping panel, the text hint and the discount panel. Paths are
    /// built by plain concatenation, so each prefix ends with a slash.
    /// </summary>
    const string Shop = "Canvas/Shopping/";
    const string Hint = "Canvas/TextHint/TextHint/";
    const string Dis = "Canvas/Discount/";

    /// <summary>A returning player (guide done) with these coins.</summary>
    static void Player(int gold, int gems, Action<int> before = null) => Returning(50, s =>
    {
        // Gold and gems are written first and the optional hook runs after them, so a test can
        // override these prefs or add its own on top.
        CryptoPrefs.SetInt("cat1_coin_golds", gold);
        CryptoPrefs.SetInt("cat1_coin_money", gems);
        before?.Invoke(s);
    });
    /// <summary>
    /// With both discount bundles flagged as bought, a shortfall shows the plain text hint rather
    /// than the discount panel. The clothes test shows the discount opening first and the hint
    /// appearing only after this call.
    /// </summary>
    static void BothDiscountsBought() { CryptoPrefs.SetInt("cat1_discount_onepay", 1); CryptoPrefs.SetInt("cat1_discount_twopay", 1); }
    /// <summary>
    /// Tiles are picked by child index under the list's scroll content, so index 1 is the second
    /// tile in scene order.
    /// </summary>
    static GameObject Tile(string list, int i) => Go(Shop + list + "/Scroll View/Viewport/Content").transform.GetChild(i).gameObject;
    /// <summary>
    /// Addresses a tile object directly instead of a path, then advances the host one step.
    /// </summary>
    static void SendTo(GameObject go, string method) { go.SendMessage(method); Host.Step(); }
    /// <summary>
    /// Stands in for the store's success answer: paycallback receives "IAP_" plus the product id.
    /// An answer of any other form grants nothing.
    /// </summary>
    static void Paid(int id) => Send("GameData", "paycallback", "IAP_" + id);

    [Fact]
    public void FoodShopSellsAnAffordableFoodIntoTheTrolley()
    {
        // 100 gold against a price of 20 leaves 80. That value must appear in the pref, the main
        // HUD and the shop title alike.
        Player(100, 10);
        Send("GameData", "GoToFoodShop");
        Assert.True(Active(Shop + "Food"));
        Assert.False(Active(Shop + "Toy"));
        Assert.Equal("20", Text(Shop + "Food/food_1/FoodPrice"));
        Send(Shop + "Food/food_1", "PayFood");
        Assert.Equal(1, Pref("cat1_items_10"));
        Assert.Equal(80, Pref("cat1_coin_golds"));
        Assert.Equal("80", Text("Canvas/MainUI/gold/Text"));
        Assert.Equal("80", Text(Shop + "GoldTittle/Text"));
        // The bought item flies toward the trolley; after 0.6 simulated seconds its flytocar child
        // sits at the local origin.
        var fly = Go(Shop + "Food/ShoppingTrolley").transform.GetChild(0);
        Assert.NotNull(fly.GetComponent<flytocar>());
        Host.Run(0.6f);
        Assert.Equal(Vector3.zero, fly.localPosition);
    }

    [Fact]
    public void ShopsAreRefusedWhileTheCatIsBusyWithTheTimeRewardBox()
    {
        // With the time reward stamped five hours ago, closing the sign reward shows the gift box
        // effect. While it shows, none of the three shop openers activates the shopping canvas.
        Returning(50, _ => CryptoPrefs.SetInt("cat1_rewards_time", StampOf(DateTime.Now.AddHours(-5))));
        Send("GameData", "CloseSignReward");
        Assert.True(Active("MainGame/AllGameObject/GiftBoxEffect/liwuhe"));
        Send("GameData", "GoToFoodShop");
        Send("GameData", "GoToToyShop");
        Send("GameData", "GoToGoldShop");
        Assert.False(Active("Canvas/Shopping"));
    }

    [Fact]
    public void ShopPagesTurnAndStopAtTheLastOne()
    {
        Player(0, 10);
        Send("GameData", "GoToToyShop");
        Assert.True(Active(Shop + "Toy"));
        // The first right turn reaches the last toy page, whose fourth slot has no icon. A second
        // right turn changes nothing, left goes back to the 50 price, and turning right on the
        // food list leaves its first price at 20.
        Send("GameData", "ShopToyRight");
        Assert.Equal("150", Text(Shop + "Toy/food_1/FoodPrice"));
        Assert.False(Active(Shop + "Toy/food_4/FoodIcon"));
        Send("GameData", "ShopToyRight");
        Assert.Equal("150", Text(Shop + "Toy/food_1/FoodPrice"));
        Send("GameData", "ShopToyLeft");
        Assert.Equal("50", Text(Shop + "Toy/food_1/FoodPrice"));
        Send("GameData", "GoToFoodShop");
        Send("GameData", "ShopFoodRight");
        Assert.Equal("20", Text(Shop + "Food/food_1/FoodPrice"));
    }

    [Fact]
    public void ALockedFoodAsksToUnlockTooLittleGoldOpensTheDiscountAndGemsBuyGemFoods()
    {
        // 10 gold and 2 gems. Locked food_5 shows an unlock price of 6. food_1 at 20 gold is
        // unaffordable, so the discount opens with nothing spent. food_4 then costs exactly the 5
        // gems set below.
        Player(10, 2);
        Send("GameData", "GoToFoodShop");
        Send(Shop + "Food/food_5", "PayFood");
        Assert.True(Active("Canvas/UnlockHint"));
        Assert.Equal("6", Text("Canvas/UnlockHint/Text"));
        Send("GameData", "CloseBuyUnLockGoods");
        Assert.False(Active("Canvas/UnlockHint"));
        Send(Shop + "Food/food_1", "PayFood");
        Assert.True(Active("Canvas/Discount"));
        Assert.Equal(10, Pref("cat1_coin_golds"));
        Assert.Equal(0, Pref("cat1_items_10"));
        CryptoPrefs.SetInt("cat1_coin_money", 5);
        Send(Shop + "Food/food_4", "PayFood");
        Assert.Equal(1, Pref("cat1_items_17"));
        Assert.Equal(0, Pref("cat1_coin_money"));
    }

    [Fact]
    public void GoldShopTradesGemsForGoldThroughTheConfirmDialog()
    {
        // Tile 1 trades 50 gems for 550 gold, both numbers named in the confirm text, so 60 gems
        // leave 10.
        Player(0, 60);
        Send("GameData", "GoToGoldShop");
        Assert.True(Active(Shop + "Gold"));
        // The gold list holds one tile per entry of Res.ShopGoldInfos.
        Assert.Equal(Res.ShopGoldInfos.Count, Go(Shop + "Gold/Scroll View/Viewport/Content").transform.childCount);
        SendTo(Tile("Gold", 1), "GotGoldPay");
        Assert.True(Active("Canvas/BuyItemHint"));
        Assert.Equal("是否花费50钻石  购买550金币", Text("Canvas/BuyItemHint/Text"));
        Send("Canvas/BuyItemHint", "BuyGoldsBtnInShop");
        Assert.False(Active("Canvas/BuyItemHint"));
        Assert.Equal(550, Pref("cat1_coin_golds"));
        Assert.Equal(10, Pref("cat1_coin_money"));
        Assert.Equal("550", Text("Canvas/MainUI/gold/Text"));
    }

    [Fact]
    public void TooFewGemsForGoldSendsToTheGemShop()
    {
        // 20 gems are below the tile's 50, so the same dialog turns into a prompt. Confirming it
        // opens the gem shop with both balances unchanged.
        Player(0, 20);
        Send("GameData", "GoToGoldShop");
        SendTo(Tile("Gold", 1), "GotGoldPay");
        Assert.Equal("钻石不足，是否购买？", Text("Canvas/BuyItemHint/Text"));
        Send("Canvas/BuyItemHint", "BuyGoldsBtnInShop");
        Assert.False(Active("Canvas/BuyItemHint"));
        Assert.True(Active(Shop + "Money"));
        Assert.Equal(20, Pref("cat1_coin_money"));
        Assert.Equal(0, Pref("cat1_coin_golds"));
    }

    [Fact]
    public void EveryPackAndOfferAsksTheStoreAndTheUnpaidStoreGrantsNothing()
    {
        Player(0, 10);
        Send("GameData", "GoToStoneShop");
        // The gem shop lists five packs.
        Assert.Equal(5, Go(Shop + "Money/Scroll View/Viewport/Content").transform.childCount);
        SendTo(Tile("Money", 0), "GotMoneyPay");
        Send("GameData", "GoToAddNewShop");
        SendTo(Tile("NewAdd", 0), "GotMoneyPay");
        // Eight purchase requests are made: one gem pack, one new-pack tile, four offer buttons,
        // the special offer button and the second discount bundle. With no payment answer, the
        // counts below show eight ShowCannotPay calls, eight pay_estimate switch reads and no
        // PayGoogle, and no goods or gift flags.
        foreach (var buy in new[] { "BuyFristCharge", "BuyOverflowGift", "BuyOverflowGift1", "BuyOverflowGift2" }) Send("GameData", buy);
        Send("GameData", "OpenSpecialOff");
        Click("Canvas/SpecialOffer/SpecialOffer/btn");
        Send("GameData", "OpenDiscount");
        Click(Dis + "two/TwoBtn");
        Assert.Equal(8, Count("ShowCannotPay"));
        Assert.Equal(8, Count("GetSwitch(pay_estimate)"));
        Assert.Equal(0, Count("PayGoogle"));
        Assert.Equal(10, Pref("cat1_coin_money"));
        Assert.Equal(0, Pref("Game_AD"));
        Assert.False(CryptoPrefs.HasKey("cat1_overflow_gift") || CryptoPrefs.HasKey("cat1_fristcharge_gift") || CryptoPrefs.HasKey("cat1_special_gift"));
        Assert.Equal(0, Pref("cat1_discount_twopay"));
    }

    [Fact]
    public void APaidGemPackGrantsItsGemsRefreshesTheCoinsAndTurnsAdsOff()
    {
        Player(0, 10);
        Send("GameData", "GoToStoneShop");
        // Tile 2 is tapped, but the grant follows the answer's id 3: Res.ShopMoneyInfos[3].Stone
        // is added to the 10 gems, showing 690. The paid answer also sets Game_AD and removead to
        // 1.
        SendTo(Tile("Money", 2), "GotMoneyPay");
        Paid(3);
        Assert.Equal(10 + Res.ShopMoneyInfos[3].Stone, Pref("cat1_coin_money"));
        Assert.Equal("690", Text(Shop + "MoneyTittle/Text"));
        Assert.Equal(1, Pref("Game_AD"));
        Assert.Equal(1, PlayerPrefs.GetInt("removead", 0));
        Assert.Equal(2, Count("DelADState"));
    }

    [Fact]
    public void PaidOffersGrantTheirContentsAndCloseTheirPanels()
    {
        Player(0, 10);
        Send("GameData", "ShowFristCharge");
        // Id 9 answers the first charge. It takes gems from 10 to 410, sets the gift flag, and
        // hides both its panel and the living room entry.
        Paid(9);
        Assert.False(Active("Canvas/FristCharge"));
        Assert.Equal(410, Pref("cat1_coin_money"));
        Assert.Equal(1, Pref("cat1_fristcharge_gift"));
        Assert.False(Active("Canvas/livingroom/TheFristCharge"));
        // Opening the food shop now shows overflow gift 1. Id 11 grants 10 each of foods 12, 21,
        // 24 and 30, and the food toolbar then lists five entries.
        Send("GameData", "GoToFoodShop");
        Assert.True(Active("Canvas/OverflowGift1"));
        Paid(11);
        Assert.False(Active("Canvas/OverflowGift1"));
        foreach (var id in new[] { 12, 21, 24, 30 }) Assert.Equal(10, Pref("cat1_items_" + id));
        Assert.Equal(5, Go("Canvas/toolbar/foods/Viewport/Content").transform.childCount);
        Assert.Equal("X10", Text("Canvas/toolbar/foods/Viewport/Content/food_item_(Clone)/Food_Count"));
        // The toy shop shows overflow gift 2, and id 12 grants 10 each of toys 51, 53, 55, 57 and
        // 58.
        Send("GameData", "GoToToyShop");
        Assert.True(Active("Canvas/OverflowGift2"));
        Paid(12);
        Assert.False(Active("Canvas/OverflowGift2"));
        foreach (var id in new[] { 51, 53, 55, 57, 58 }) Assert.Equal(10, Pref("cat1_items_" + id));
        Assert.Equal("X10", Text("Canvas/toolbar/plays/Viewport/Content/toy_item_(Clone)/Toy_Count"));
        // Id 8 answers the special offer. Its inner object is destroyed, not just hidden; gems go
        // from 410 to 560, gold to 1000 and item 11 to 5.
        Send("GameData", "OpenSpecialOff");
        Paid(8);
        Assert.False(Active("Canvas/SpecialOffer"));
        Assert.Null(Host.Find("Canvas/SpecialOffer/SpecialOffer"));
        Assert.Equal(560, Pref("cat1_coin_money"));
        Assert.Equal(1000, Pref("cat1_coin_golds"));
        Assert.Equal(5, Pref("cat1_items_11"));
        Assert.Equal("1000", Text("Canvas/MainUI/gold/Text"));
    }

    [Fact]
    public void TheCostumePackBoughtFromTheLivingRoomBeforeTheShopIsDressedAndMarkedBought()
    {
        // Id 10 answers the costume pack opened from the living room. Piece 8 of each of the five
        // clothes types becomes owned, and later the matching new-pack tile shows Buyed, so
        // tapping it requests no payment.
        Player(0, 10);
        Send("GameData", "ShowOverflowGift");
        Assert.True(Active("Canvas/OverflowGift"));
        Paid(10);
        Assert.False(Active("Canvas/OverflowGift"));
        Assert.False(Active("Canvas/livingroom/OverflowGift"));
        for (int type = 1; type <= 5; type++) Assert.Equal(1, Pref("cat1_colth_" + type + "_8"));
        Assert.Equal(1, Pref("Game_AD"));
        Send("GameData", "GoToAddNewShop");
        Assert.True(Tile("NewAdd", 0).transform.Find("Buyed").gameObject.activeSelf);
        SendTo(Tile("NewAdd", 0), "GotMoneyPay");
        Assert.Equal(0, Count("ShowCannotPay"));
    }

    [Fact]
    public void AnAnswerOfAnotherFormGrantsNothing()
    {
        Player(0, 10);
        Send("GameData", "ShowFristCharge");
        // An answer without the "IAP_" form leaves gems, the ad flag and the open first-charge
        // panel as they were.
        Send("GameData", "paycallback", "failed");
        Assert.Equal(10, Pref("cat1_coin_money"));
        Assert.Equal(0, Pref("Game_AD"));
        Assert.True(Active("Canvas/FristCharge"));
        // The first commit throws on it before writing anything; Unity logs that and goes on.
        Assert.All(Host.Errors, e => Assert.Contains("IndexOutOfRangeException", e));
        Host.Errors.Clear();
    }

    [Fact]
    public void TheDiscountIsSeededShownAndSellsItsGemBundleOnce()
    {
        // At startup the discount is seeded with bundles 1 and 2 and stamped with the current
        // time, so its countdown starts just under 24 hours.
        Player(0, 50);
        Assert.Equal(1, Pref("cat1_discount_one"));
        Assert.Equal(2, Pref("cat1_discount_two"));
        Assert.InRange(Pref("cat1_discount_time"), StampOf(DateTime.Now) - 5, StampOf(DateTime.Now));
        Send("GameData", "OpenDiscount");
        Assert.True(Active("Canvas/Discount"));
        // Bundle 1 sells for 20 gems instead of 40, labelled -50%.
        Assert.Equal("-50%", Text(Dis + "one/OneGiftCount"));
        Assert.Equal("20", Text(Dis + "one/OnePrice"));
        Assert.Equal("40", Text(Dis + "one/OneOldPrice"));
        Assert.True(Active(Dis + "one/OneTypeStone"));
        Assert.Equal("220", Text(Dis + "two/TwoCount"));
        Assert.True(Active(Dis + "two/TwoTypeMoney"));
        Assert.StartsWith("23:59:", Text(Dis + "Time"));
        // Two taps buy it once: gems fall from 50 to 30 a single time, 5 of item 17 arrive, and
        // the paid flag shows OneZhao.
        Click(Dis + "one/OneBtn");
        Click(Dis + "one/OneBtn");
        Assert.Equal(30, Pref("cat1_coin_money"));
        Assert.Equal(5, Pref("cat1_items_17"));
        Assert.Equal(1, Pref("cat1_discount_onepay"));
        Assert.True(Active(Dis + "one/OneZhao"));
        // The living room setting stays visible while bundle two is unpaid and hides once both are
        // paid. After that, OpenDiscount no longer shows the panel.
        Assert.True(Active("Canvas/livingroom/setting"));
        Click(Dis + "two/TwoBtn");
        // Bundle 2 is a store bundle answered by id 7, adding 220 gems to the 30 left.
        Paid(7);
        Assert.Equal(250, Pref("cat1_coin_money"));
        Assert.Equal(1, Pref("cat1_discount_twopay"));
        Assert.True(Active(Dis + "two/TwoZhao"));
        Assert.False(Active("Canvas/livingroom/setting"));
        Send("GameData", "CloseDiscount");
        Assert.False(Active("Canvas/Discount"));
        Send("GameData", "OpenDiscount");
        Assert.False(Active("Canvas/Discount"));
    }

    [Fact]
    public void AGemBundleShowsTheGemsLeft()
    {
        Player(0, 50);
        Send("GameData", "OpenDiscount");
        Click(Dis + "one/OneBtn");
        // The gems left after the bundle show in both the main HUD and the shop title.
        Assert.Equal("30", Text("Canvas/MainUI/money/Text"));
        Assert.Equal("30", Text(Shop + "MoneyTittle/Text"));
    }

    [Fact]
    public void TooFewGemsForTheGemBundleSendsToTheGemShop()
    {
        Player(0, 10);
        Send("GameData", "OpenDiscount");
        // 10 gems cannot cover the 20-gem bundle, so the panel closes and the gem shop opens, with
        // no paid flag set.
        Click(Dis + "one/OneBtn");
        Assert.False(Active("Canvas/Discount"));
        Assert.True(Active(Shop + "Money"));
        Assert.Equal(0, Pref("cat1_discount_onepay"));
        Assert.Equal(10, Pref("cat1_coin_money"));
    }

    [Fact]
    public void AnExpiredOfferRollsOverAndOneTapPaysOnlyForTheNewBundle()
    {
        // A stamp 50 hours old rolls over at startup. The stamp advances by exactly two days, two
        // different bundles are drawn from 3 to Res.PromotionInfos.Count, and the paid flag is
        // cleared.
        var start = DateTime.Now.AddHours(-50);
        Player(0, 500, _ =>
        {
            CryptoPrefs.SetInt("cat1_discount_one", 1);
            CryptoPrefs.SetInt("cat1_discount_two", 2);
            CryptoPrefs.SetInt("cat1_discount_onepay", 1);
            CryptoPrefs.SetInt("cat1_discount_time", StampOf(start));
        });
        Assert.Equal(StampOf(start.AddDays(2)), Pref("cat1_discount_time"));
        int one = Pref("cat1_discount_one"), two = Pref("cat1_discount_two");
        Assert.InRange(one, 3, Res.PromotionInfos.Count);
        Assert.InRange(two, 3, Res.PromotionInfos.Count);
        Assert.NotEqual(one, two);
        Assert.Equal(0, Pref("cat1_discount_onepay"));
        Send("GameData", "OpenDiscount");
        Assert.Equal(Res.PromotionInfos[one].USAMoney.ToString(), Text(Dis + "one/OnePrice"));
        Click(Dis + "one/OneBtn");
        Click(Dis + "two/TwoBtn");
        // Bundles of USAType 1 are paid in gems straight from the 500; the others go to the store
        // and are refused. The expected gems and refusal count therefore follow whichever two were
        // drawn, and since neither is bundle 1, item 17 stays at 0.
        var bought = new[] { one, two }.Select(i => Res.PromotionInfos[i]).ToList();
        Assert.Equal(bought.Count(p => p.USAType != 1), Count("ShowCannotPay"));
        Assert.Equal(500 - bought.Where(p => p.USAType == 1).Sum(p => (int)p.USAMoney), Pref("cat1_coin_money"));
        Assert.Equal(0, Pref("cat1_items_17"));
    }

    [Fact]
    public void APaidUnlockOfALockedFoodComesThroughTheRewardPopup()
    {
        Player(0, 10);
        Send("GameData", "GoToFoodShop");
        Send(Shop + "Food/food_5", "PayFood");
        // BuyUnLock takes the 6 gems at once, but item 18 only arrives when the LevelUp popup is
        // closed.
        Send("GameData", "BuyUnLock");
        Assert.False(Active("Canvas/UnlockHint"));
        Assert.Equal(4, Pref("cat1_coin_money"));
        Assert.True(Active("Canvas/LevelUp"));
        Send("GameData", "CloseEffect");
        Assert.Equal(1, Pref("cat1_items_18"));
    }

    [Fact]
    public void APaidUnlockOfAClothesPieceAndTooFewGemsForIt()
    {
        // 21 gems pay the second skirt's unlock exactly. The third skirt then meets 0 gems: the
        // discount opens first, and only with both bundles flagged does the gem hint appear,
        // leaving the piece locked.
        Player(0, 21);
        Click("Canvas/MainUI/sleep");
        Tap("MainGame/AllGameObject/sleep_room/woshi/woshi_yigui01");
        Assert.True(Active("Canvas/Fitting Room"));
        var skirt2 = Go("Canvas/Fitting Room/Scroll View/Viewport/Content").transform.GetChild(1).gameObject;
        SendTo(skirt2, "GetCloth");
        Assert.Equal("21", Text("Canvas/UnlockHint/Text"));
        Send("GameData", "BuyUnLock");
        Assert.Equal(1, Pref("cat1_colth_1_2"));
        Assert.Equal(0, Pref("cat1_coin_money"));
        Assert.False(Active("Canvas/UnlockHint"));
        var skirt3 = Go("Canvas/Fitting Room/Scroll View/Viewport/Content").transform.GetChild(2).gameObject;
        SendTo(skirt3, "GetCloth");
        Send("GameData", "BuyUnLock");
        Assert.True(Active("Canvas/Discount"));
        BothDiscountsBought();
        SendTo(skirt3, "GetCloth");
        Send("GameData", "BuyUnLock");
        Assert.Equal("你的钻石不足，是否购买？", Text(Hint + "Text"));
        Assert.Equal(0, Pref("cat1_colth_1_3"));
    }

    [Fact]
    public void HintsShowTheirTextAndTheirBuyButtonsGoToTheShops()
    {
        Player(0, 0);
        BothDiscountsBought();
        // With no gold, no gems and both bundles flagged, the gold shortfall shows the hint with
        // only its buy button, which leads to the gold shop. The gem shortfall leads to the gem
        // shop, and nothing is bought.
        Send("GameData", "GoToFoodShop");
        Send(Shop + "Food/food_1", "PayFood");
        Assert.True(Active("Canvas/TextHint"));
        Assert.Equal("你的金币不足，是否购买？", Text(Hint + "Text"));
        Assert.False(Active(Hint + "cn/ok"));
        Click(Hint + "cn/buy");
        Assert.False(Active("Canvas/TextHint"));
        Assert.True(Active(Shop + "Gold"));
        Send("GameData", "GoToFoodShop");
        Send(Shop + "Food/food_4", "PayFood");
        Assert.Equal("你的钻石不足，是否购买？", Text(Hint + "Text"));
        Click(Hint + "cn/buy");
        Assert.True(Active(Shop + "Money"));
        Assert.Equal(0, Pref("cat1_items_10") + Pref("cat1_items_17"));
        // Platform callbacks reuse the same hint. An unavailable video and a saved photo swap the
        // buy button for ok, and ok closes the hint.
        Send("GameData", "IsHaveVideoCallBack", "0");
        Assert.Equal("视频暂时无法观看。请稍候再试！", Text(Hint + "Text"));
        Assert.True(Active(Hint + "cn/ok"));
        Assert.False(Active(Hint + "cn/buy"));
        Send("GameData", "SyncPhotoCallback");
        Assert.Equal("你创建的照片已被保存到相册！", Text(Hint + "Text"));
        Click(Hint + "cn/ok");
        Assert.False(Active("Canvas/TextHint"));
    }

    [Fact]
    public void ARedeemCodeIsHandedToTheAndroidSideAsTyped()
    {
        Player(0, 10);
        Send("GameData", "ShowRedeemCode");
        Assert.True(Active("Canvas/RedeemCode"));
        // The code reaches RedemptionCode exactly as typed, the empty text included.
        Go("Canvas/RedeemCode/box/InputField").GetComponent<InputField>().text = "CAT-2024";
        Send("GameData", "SendRedeemCode");
        Go("Canvas/RedeemCode/box/InputField").GetComponent<InputField>().text = "";
        Send("GameData", "SendRedeemCode");
        Assert.Equal(new[] { "RedemptionCode(CAT-2024)", "RedemptionCode()" }, Host.AndroidCalls.Where(c => c.StartsWith("RedemptionCode")));
        // The failure text from the platform is shown unchanged, with the ok button.
        Send("GameData", "GetRedemptionCodeFail", "兑换码无效");
        Assert.Equal("兑换码无效", Text(Hint + "Text"));
        Assert.True(Active(Hint + "cn/ok"));
        Send("GameData", "CloseRedeemCode");
        Assert.False(Active("Canvas/RedeemCode"));
    }

    [Fact]
    public void AdsGatedOnGameAdStopAfterAPaidAnswer()
    {
        Player(0, 10);
        Send("GameData", "GoToFoodShop");
        // Closing the magic panel shows a banner, reopening a shop closes it, and an available
        // video plays once. After paid answer id 1, the same steps add no second banner or video.
        Send("GameData", "Close_Magic");
        Assert.Equal(1, Count("ShowBannerAD"));
        Send("GameData", "GoToFoodShop");
        Assert.Equal(1, Count("CloseBannerAD"));
        Send("GameData", "IsHaveVideoCallBack", "1");
        Send("Canvas/PlayVideoBox/PlayVideoBox", "WatchVideo");
        Assert.Equal(1, Count("PlayVideo"));
        Paid(1);
        Send("GameData", "CloseOverflowGift1");
        Send("GameData", "Close_Magic");
        Send("GameData", "IsHaveVideoCallBack", "1");
        Send("Canvas/PlayVideoBox/PlayVideoBox", "WatchVideo");
        Assert.Equal(1, Count("ShowBannerAD"));
        Assert.Equal(1, Count("PlayVideo"));
        Assert.Equal(1, Count("ShowADMain"));
    }
}
