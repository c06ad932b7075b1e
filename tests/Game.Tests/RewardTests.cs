/*
 * Covers the rewards around the main scene: daily sign-in, the six daily tasks, the magic card
 * draw, level-up, the four-hourly gift box, tap rewards with cooldowns, and platform callbacks for
 * video, share, rate and the offer wall. Time keys are written with StampOf relative to now, so a
 * cooldown is passed or not by moving its key back. Most prizes go through ShowEffect on GameData,
 * which shows the count; the grant lands only when CloseEffect is sent. Calls out to the platform
 * side are checked by Count on their name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : GameTest
{
    /// <summary>
    /// Loads StartLoading again with the current prefs and runs one frame so its start-up logic has
    /// run before the next check.
    /// </summary>
    static void Reload() { Host.LoadScene("StartLoading"); Host.Step(); }
    /// <summary>Signed in today, so the sign-in panel does not come up by itself.</summary>
    static void Quiet(int step) => CryptoPrefs.SetInt("cat1_signreward_gottime", StampOf(DateTime.Now));
    /// <summary>
    /// Invokes the button's onClick listeners directly and then runs one frame.
    /// </summary>
    static void Press(Button button) { button.onClick.Invoke(); Host.Step(); }
    /// <summary>
    /// Tasks are read in GameRoot.cur_tasks order, which is the order the sorted list holds them
    /// in.
    /// </summary>
    static TaskItem[] Tasks => Root.cur_tasks.Select(t => t.GetComponent<TaskItem>()).ToArray();
    static TaskItem Task(int type) => Tasks.Single(t => t.task_type == type);
    static ShowEffect Popup => Script<ShowEffect>("GameData");
    const string Box = "MainGame/AllGameObject/GiftBoxEffect/liwuhe";
    /// <summary>
    /// Builds a Returning callback that marks today signed in and sets the last box time 4 h back
    /// plus the given seconds, so the box falls due that many seconds from now. For example, -2
    /// makes it 2 s overdue and 3 makes it due in 3 s.
    /// </summary>
    static Action<int> RewardDueIn(double seconds, Action<int> more = null) => step =>
    {
        CryptoPrefs.SetInt("cat1_signreward_gottime", StampOf(DateTime.Now));
        CryptoPrefs.SetInt("cat1_rewards_time", StampOf(DateTime.Now.AddHours(-4).AddSeconds(seconds)));
        more?.Invoke(step);
    };
    /// <summary>
    /// Counts coins still in flight: children of showgold named jinbi that still carry a gotgold
    /// component.
    /// </summary>
    static int Coins => Go("MainGame/AllGameObject/living_room/showgold").transform.Cast<Transform>().Count(t => t.name == "jinbi" && t.GetComponent<gotgold>() != null);
    static void Ago(string key, double minutes) => CryptoPrefs.SetInt(key, StampOf(DateTime.Now.AddMinutes(-minutes)));
    /// <summary>The prize popup is up with that count; its close button (ShowEffect.CloseEffect) grants it.</summary>
    static void TakePrize(int count) { Assert.True(Active("Canvas/LevelUp/gotitem_bg")); Assert.Equal("x" + count, Popup.rewardcount.text); Send("GameData", "CloseEffect"); }
    static magicreward[] Cards => Go("Canvas/MagicCat/rewards").transform.Cast<Transform>().Select(t => t.GetComponent<magicreward>()).ToArray();
    /// <summary>The end of each card's "CreateReward" clip, its animation event turning the card face down.</summary>
    static void FaceDown() { foreach (var c in Cards) c.SendMessage("ShowRewardBG"); Host.Step(); }
    /// <summary>
    /// Builds a card slot's prize as "itemid&amp;count", the same form Got_Prop_Buffer holds, from
    /// the reward row index and count saved for that slot.
    /// </summary>
    static string Prize(int slot) => Res.RewardInfos[Pref("cat1_magic_reward" + slot)].Itemid + "&" + Pref("cat1_magic_reward" + slot + "_count");

    [Fact]
    public void SignInOpensByItselfGrantsTheDayOnceAndClosesAfterTwoSeconds()
    {
        Returning();
        Assert.True(Active("Canvas/SignReward"));
        // Day 1 pays 30 gold, and the claim adds it straight to cat1_coin_golds.
        Assert.Equal("X30", Text("Canvas/SignReward/day1/number"));
        Assert.Equal("X10", Text("Canvas/SignReward/day7/number"));
        Assert.True(Active("Canvas/SignReward/GetBtn"));
        Click("Canvas/SignReward/GetBtn");
        Assert.Equal(30, Pref("cat1_coin_golds"));
        Assert.Equal("30", Text("Canvas/MainUI/gold/Text"));
        Assert.Equal(1, Pref("cat1_signreward_got"));
        Assert.True(Active("Canvas/SignReward/day1/got"));
        Assert.False(Active("Canvas/SignReward/day2/got"));
        Assert.False(Active("Canvas/SignReward/GetBtn"));
        // The panel closes itself 2 s after the claim: it is still open at 1.9 s and gone at 2.1
        // s.
        Host.Run(1.9f);
        Assert.True(Active("Canvas/SignReward"));
        Host.Run(0.2f);
        Assert.False(Active("Canvas/SignReward"));

        // After a reload on the same day the panel stays closed, and when opened by hand it has no
        // claim button.
        Reload();
        Assert.False(Active("Canvas/SignReward"));
        Send("GameData", "ShowSignReward");
        Assert.True(Active("Canvas/SignReward"));
        Assert.False(Active("Canvas/SignReward/GetBtn"));
    }

    [Fact]
    public void SignInIsDueFromMidnightAndAfterSevenClaimsANewWeekIsDrawn()
    {
        // Signed in at today's midnight with 3 claims, so the panel is not due again and day 3
        // shows as claimed.
        Returning(50, _ => { CryptoPrefs.SetInt("cat1_signreward_got", 3); CryptoPrefs.SetInt("cat1_signreward_gottime", StampOf(DateTime.Today)); });
        Assert.False(Active("Canvas/SignReward"));
        Assert.True(Go("Canvas/SignReward/day3/got").activeSelf);

        CryptoPrefs.SetInt("cat1_signreward_got", 7);
        // One second before midnight counts as yesterday. After 7 claims the reload opens the
        // panel, resets the count to 0 and draws a new week with one row per day 1 to 7.
        CryptoPrefs.SetInt("cat1_signreward_gottime", StampOf(DateTime.Today.AddSeconds(-1)));
        Reload();
        Assert.True(Active("Canvas/SignReward"));
        Assert.Equal(0, Pref("cat1_signreward_got"));
        Assert.False(Active("Canvas/SignReward/day1/got"));
        for (int d = 1; d <= 7; d++) Assert.Equal(d, Res.SignRewardInfos[Pref("cat1_signreward_day" + d)].Day);
        var day1 = Res.SignRewardInfos[Pref("cat1_signreward_day1")];
        Click("Canvas/SignReward/GetBtn");
        Assert.Equal(1, Pref("cat1_signreward_got"));
        // A day whose prize is an item adds its Number to the item key for its ItemId.
        Assert.Equal(day1.Number, Pref("cat1_items_" + day1.ItemId));
    }

    [Fact]
    public void PettingCountsItsTaskAndTheFinishedTaskPopsUpAndPaysOnce()
    {
        Returning(50, Quiet);
        // A fresh set is six tasks of types 1 to 6, each saved with its row index and a gold
        // reward from 10 to 20.
        Assert.Equal(6, Go("Canvas/Task/Scroll View/Viewport/Content").transform.childCount);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Tasks.Select(t => t.task_type));
        for (int i = 0; i < 6; i++) { Assert.Equal(i, Pref("cat1_task_id" + i)); Assert.InRange(Pref("cat1_task_reward" + i + "_No"), 10, 20); }
        Assert.False(Active("Canvas/Task"));
        // Task 6 is the petting task: each tap on cat_foot raises its progress, with 1.1 s between
        // taps. The task panel opens by itself only when the fifth tap completes it.
        for (int pet = 1; pet <= 5; pet++)
        {
            Assert.Equal(pet - 1 + "/5", Task(6).Task_Progress.text);
            Tap("MainGame/AllGameObject/Cat/cat_foot");
            Assert.False(Active("Canvas/Task"));
            Host.Run(1.1f);
        }
        Assert.True(Active("Canvas/Task"));
        Assert.True(Active("Canvas/MainUI/cointool/task/point"));
        Assert.Equal("5/5", Task(6).Task_Progress.text);
        Assert.True(Task(6).Get_Btn.gameObject.activeSelf);
        int reward = Pref("cat1_task_reward5_No");
        Press(Task(6).Get_Btn);
        Assert.Equal(reward, Pref("cat1_coin_golds"));
        // Claiming pays the saved reward and sets finish6_count to 2; pressing the now hidden
        // button again pays nothing.
        Assert.Equal(2, Pref("cat1_task_finish6_count"));
        Assert.True(Task(6).Got_Mark.activeSelf);
        Assert.False(Task(6).Get_Btn.gameObject.activeSelf);
        Press(Task(6).Get_Btn);
        Assert.Equal(reward, Pref("cat1_coin_golds"));
    }

    [Fact]
    public void SavedTasksComeBackSortedAndEachDoingCountsOnlyItsOwnOpenTask()
    {
        Returning(50, step =>
        {
            Quiet(step);
            CryptoPrefs.SetInt("cat1_task_time", StampOf(DateTime.Now));
            for (int i = 0; i < 6; i++) { CryptoPrefs.SetInt("cat1_task_id" + i, i); CryptoPrefs.SetInt("cat1_task_finish" + (i + 1) + "_count", i == 4 ? 2 : i == 2 ? 1 : 0); }
            CryptoPrefs.SetInt("cat1_task_type6_count", 2);
        });
        // Finish counts drive the sort: type 3 (1, done) comes first, the open types 1, 2, 4 and 6
        // next, and type 5 (2, claimed) last.
        Assert.Equal(new[] { 3, 1, 2, 4, 6, 5 }, Tasks.Select(t => t.task_type));
        Assert.Equal("2/5", Task(6).Task_Progress.text);
        Assert.True(Task(3).Get_Btn.gameObject.activeSelf);
        Assert.True(Task(5).Got_Mark.activeSelf);

        Click("Canvas/MainUI/sleep");
        Tap("MainGame/AllGameObject/sleep_room/woshi/sleep_lighting");
        // The sleep lighting tap completes task 4 at once.
        Assert.Equal(1, Pref("cat1_task_finish4_count"));
        Send("GameData", "FuYuanPotion");
        // Each action moves only its own open task: the potion counts type 1, while type 3,
        // already done, and type 6 stay as they were.
        Assert.Equal(1, Pref("cat1_task_type1_count"));
        Assert.Equal(0, Pref("cat1_task_type3_count"));
        Assert.Equal(2, Pref("cat1_task_type6_count"));
        Send("GameData", "GoToMiNiGame");
        // The mini-game completes type 2 and leaves task 4 at 1.
        Assert.Equal(1, Pref("cat1_task_finish2_count"));
        Assert.Equal(1, Pref("cat1_task_finish4_count"));
    }

    [Fact]
    public void AStaleSetIsRedrawnAfterFourAndTheCountdownRedrawsOnceInPlay()
    {
        Returning(50, step =>
        {
            Quiet(step);
            // A set stamped one second before 4:00 today is stale once 4:00 has passed and is
            // redrawn with type 6 reset to 0; before 4:00 it keeps its count of 2.
            CryptoPrefs.SetInt("cat1_task_time", StampOf(DateTime.Today.AddHours(4).AddSeconds(-1)));
            for (int i = 0; i < 6; i++) CryptoPrefs.SetInt("cat1_task_id" + i, i);
            CryptoPrefs.SetInt("cat1_task_type6_count", 2);
        });
        Assert.Equal(DateTime.Now.Hour >= 4 ? 0 : 2, Pref("cat1_task_type6_count"));
        Tap("MainGame/AllGameObject/Cat/cat_foot");
        Assert.NotEqual(0, Pref("cat1_task_type6_count"));

        // Setting GameRoot's private timetasks countdown to 0.5 s makes the in-play redraw fire
        // within the next second. Every task object is replaced, counts reset to 0 and
        // cat1_task_time is restamped to now.
        typeof(GameRoot).GetField("timetasks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Root, 0.5f);
        var before = Root.cur_tasks.ToList();
        Host.Run(1f);
        Assert.Empty(before.Intersect(Root.cur_tasks));
        Assert.Equal(0, Pref("cat1_task_type6_count"));
        Assert.InRange(Pref("cat1_task_time"), StampOf(DateTime.Now) - 5, StampOf(DateTime.Now));
        Tap("MainGame/AllGameObject/Cat/cat_foot");
        var drawn = Root.cur_tasks.ToList();
        // Another 2 s does not redraw again: the list and the petting count of 1 stay.
        Host.Run(2f);
        Assert.Equal(1, Pref("cat1_task_type6_count"));
        Assert.Equal(drawn, Root.cur_tasks);
        Assert.Equal(6, Go("Canvas/Task/Scroll View/Viewport/Content").transform.childCount);
    }

    [Fact]
    public void MagicDrawOpensACardForAFreeDrawRevealsThePrizeThenTheOthersAndGrantsIt()
    {
        Returning(50, Quiet);
        // Show_Magic hides the main UI and deals three face-up cards with three distinct prize
        // rows.
        Send("GameData", "Show_Magic");
        Assert.True(Active("Canvas/MagicCat"));
        Assert.False(Active("Canvas/MainUI"));
        Assert.Equal("今天可以免费抽奖2次", Text("Canvas/MagicCat/CountText"));
        Assert.Equal(3, Cards.Length);
        var prizes = new[] { 0, 1, 2 }.Select(Prize).ToArray();
        Assert.Equal(3, Enumerable.Range(0, 3).Select(k => Pref("cat1_magic_reward" + k)).Distinct().Count());
        Assert.All(Cards, c => Assert.False(c.IconTT.activeSelf));
        Assert.All(Cards, c => Assert.True(c.OpenBg.activeSelf));
        // The cards are pickable only after each has turned face down and the shade has gone 2 s
        // later.
        FaceDown();
        Host.Run(2f);
        Assert.False(Active("Canvas/MagicCat/Shade"));

        var picked = Cards[1];
        // A free pick spends one draw at once. The prize reaches Got_Prop_Buffer about a second
        // later, and the other cards turn over 2 s after that.
        Press(picked.GetComponent<Button>());
        Assert.Equal(1, Pref("cat1_magic_count"));
        Assert.False(Active("Canvas/MagicCat/CountText"));
        Assert.Empty(Root.Got_Prop_Buffer);
        Host.Run(1.2f);
        Assert.Single(Root.Got_Prop_Buffer);
        string prize = Root.Got_Prop_Buffer[0];
        Assert.Contains(prize, prizes);
        Assert.Equal("X" + prize.Split('&')[1], picked.Reward_Count.text);
        Assert.True(Active("Canvas/MagicCat/Btn"));
        Assert.True(picked.Effect.activeSelf);
        var others = Cards.Where(c => c != picked).ToArray();
        Assert.All(others, c => Assert.False(c.OpenBg.activeSelf));
        Host.Run(2f);
        Assert.All(others, c => Assert.True(c.OpenBg.activeSelf));

        int items = Pref("cat1_items_" + prize.Split('&')[0]);
        // MagicOneReward grants the count once and empties the buffer; a frame later the picked
        // card has been replaced, so three cards remain.
        Send("GameData", "MagicOneReward");
        Assert.Equal(items + int.Parse(prize.Split('&')[1]), Pref("cat1_items_" + prize.Split('&')[0]));
        Assert.Empty(Root.Got_Prop_Buffer);
        Host.Step();
        Assert.Equal(3, Cards.Length);
        Assert.DoesNotContain(picked, Cards);
        Assert.False(Active("Canvas/MagicCat/Btn"));
        Assert.Equal("今天可以免费抽奖1次", Text("Canvas/MagicCat/CountText"));
    }

    [Fact]
    public void WithoutFreeDrawsACardCosts100GoldElseTheGoldHintShows()
    {
        // With no free draws and 150 gold a pick costs 100, leaving 50, which the panel's gold
        // text shows. MagicDoubleReward then grants twice the count.
        Returning(50, step => { Quiet(step); CryptoPrefs.SetInt("cat1_magic_count", 0); CryptoPrefs.SetInt("cat1_magic_time", StampOf(DateTime.Today)); CryptoPrefs.SetInt("cat1_coin_golds", 150); });
        Assert.Equal(0, Pref("cat1_magic_count"));
        Send("GameData", "Show_Magic");
        Assert.Equal("今天可以免费抽奖0次", Text("Canvas/MagicCat/CountText"));
        Assert.All(Cards, c => Assert.True(c.IconTT.activeSelf));
        FaceDown();
        Host.Run(2f);
        Press(Cards[0].GetComponent<Button>());
        Assert.Equal(50, Pref("cat1_coin_golds"));
        Assert.Equal("50", Text("Canvas/MagicCat/gold/Text"));
        Host.Run(3.5f);
        var prize = Root.Got_Prop_Buffer.Single().Split('&').Select(int.Parse).ToArray();
        int items = Pref("cat1_items_" + prize[0]);
        Send("GameData", "MagicDoubleReward");
        Assert.Equal(items + 2 * prize[1], Pref("cat1_items_" + prize[0]));
        Assert.Empty(Root.Got_Prop_Buffer);
        Host.Step();
        Assert.Equal(3, Cards.Length);

        // With 99 gold the pick is refused: the gold hint opens, nothing is spent or drawn, and
        // the count text shows again.
        CryptoPrefs.SetInt("cat1_coin_golds", 99);
        Reload();
        Send("GameData", "Show_Magic");
        FaceDown();
        Host.Run(2f);
        Press(Cards[0].GetComponent<Button>());
        Assert.True(Active("Canvas/TextHint"));
        Assert.Equal("你的金币不足，是否购买？", Text("Canvas/TextHint/TextHint/Text"));
        Assert.Equal(99, Pref("cat1_coin_golds"));
        Host.Run(1.2f);
        Assert.Empty(Root.Got_Prop_Buffer);
        Assert.True(Active("Canvas/MagicCat/CountText"));
    }

    [Fact]
    public void FreeDrawsRefillOnANewDayAndTheDrawOpensOnlyWhileTheCatIsIdle()
    {
        // A draw time from yesterday refills the free draws to 2 and restamps today on load.
        Returning(50, step => { Quiet(step); CryptoPrefs.SetInt("cat1_magic_count", 0); CryptoPrefs.SetInt("cat1_magic_time", StampOf(DateTime.Today.AddDays(-1))); });
        Assert.Equal(2, Pref("cat1_magic_count"));
        Assert.Equal(StampOf(DateTime.Today), Pref("cat1_magic_time"));
        Assert.True(Active("Canvas/MainUI/cointool/magic/point"));
        // Tapping the flower takes the cat out of idle, so Show_Magic opens nothing and no cards
        // are dealt.
        Tap("MainGame/AllGameObject/living_room/keting/lvflower");
        Send("GameData", "Show_Magic");
        Assert.False(Active("Canvas/MagicCat"));
        Assert.Empty(Cards);
    }

    [Fact]
    public void ALevelGainedShowsItsPopupWhichPaysTheLevelsRewardAsItClosesItself()
    {
        // 90 exp plus the potion's exp reaches level 2. Its popup shows +20 gold, closes itself
        // within 4 s and pays the 20 as it closes.
        Returning(50, _ => CryptoPrefs.SetInt("cat1_property_exp", 90));
        Send("GameData", "NengLiangPotion");
        Until(() => Active("Canvas/LevelUp"));
        Assert.True(Active("Canvas/LevelUp/level_bg"));
        Assert.Equal("2", Popup.catlevel.text);
        Assert.Equal("+20", Popup.gold_count.text);
        Host.Run(4);
        Assert.False(Active("Canvas/LevelUp"));
        Assert.Equal(20, Pref("cat1_coin_golds"));
    }

    [Fact]
    public void TheGiftBoxComesFourHoursOnAndTappingItShowsThePrizeWhichClosingGrants()
    {
        // The box is 2 s overdue, so it shows on the first frame and the reward time is restamped
        // to now.
        Returning(50, RewardDueIn(-2));
        Host.Step();
        Assert.True(Active(Box));
        Assert.InRange(Pref("cat1_rewards_time"), StampOf(DateTime.Now) - 5, StampOf(DateTime.Now));
        Host.Run(1.1f);
        // Tapping the box hides its inner part for about a second. The prize popup follows about
        // 0.9 s later with 20 to 40 gold, paid only on close.
        Tap(Box + "/Dummy001/GiftBox");
        Assert.False(Active(Box + "/Dummy001/GiftBox/liwuhe"));
        Host.Run(1f);
        Assert.True(Active(Box + "/Dummy001/GiftBox/liwuhe"));
        Assert.False(Active("Canvas/LevelUp"));
        Host.Run(0.9f);
        Assert.True(Active("Canvas/LevelUp/gotitem_bg"));
        Assert.True(Popup.GoldEffect.activeSelf);
        int gold = int.Parse(Popup.rewardcount.text.TrimStart('x'));
        Assert.InRange(gold, 20, 40);
        Assert.Equal(0, Pref("cat1_coin_golds"));
        Send("GameData", "CloseEffect");
        Assert.Equal(gold, Pref("cat1_coin_golds"));
        Assert.Equal(gold.ToString(), Text("Canvas/MainUI/gold/Text"));
        Assert.False(Active(Box));
        Assert.False(Active("Canvas/LevelUp"));
        Assert.Equal(0, Cat.CatStateAnima);
    }

    [Fact]
    public void TheGiftBoxWaitsForTheTimeTheLivingRoomAndTheSignPanel()
    {
        // Due in 3 s, the box waits while the cat is in the eat room and appears one frame after
        // the play button brings it back to the living room.
        Returning(50, RewardDueIn(3));
        Click("Canvas/MainUI/eat");
        Host.Run(5f);
        Assert.False(Active(Box));
        Click("Canvas/MainUI/play");
        Host.Step();
        Assert.True(Active(Box));

        // With an overdue box and a sign-in due, the panel comes first. The box appears only after
        // the claim and the panel's 2 s close.
        CryptoPrefs.SetInt("cat1_rewards_time", StampOf(DateTime.Now.AddHours(-5)));
        CryptoPrefs.SetInt("cat1_signreward_gottime", StampOf(DateTime.Today.AddDays(-1)));
        Reload();
        Host.Run(1f);
        Assert.True(Active("Canvas/SignReward"));
        Assert.False(Active(Box));
        Click("Canvas/SignReward/GetBtn");
        Host.Run(2.1f);
        Assert.True(Active(Box));
    }

    [Fact]
    public void ADueBoxRefusedForTheLitterNeedLetsTheFrameGoOn()
    {
        // A box due while the litter need is 10 is not shown, and the frame goes on: Escape still
        // reaches OnQuit.
        Returning(50, RewardDueIn(-60, _ => CryptoPrefs.SetInt("cat1_state_shit", 10)));
        Host.Run(1f);
        Assert.False(Active(Box));
        Key(KeyCode.Escape);
        Assert.Equal(1, Count("OnQuit"));
    }

    [Fact]
    public void TheFishPaysItsRowWithFlyingCoinsAndTheFridgeDoorPaysThroughThePopupEachOnItsCooldown()
    {
        Returning(50, Quiet);
        const string fish = "MainGame/AllGameObject/living_room/keting/Fish_Animation";
        // The fish pays 5 to 11 gold at once, shown by 1 to 5 flying coins. The gold text updates
        // only when they land about 0.6 s later, and a second tap within 30 minutes pays nothing.
        Tap(fish);
        int gold = Pref("cat1_coin_golds");
        Assert.InRange(gold, 5, 11);
        Assert.InRange(Coins, 1, 5);
        Assert.Equal("0", Text("Canvas/MainUI/gold/Text"));
        Host.Run(0.6f);
        Assert.Equal(0, Coins);
        Assert.Equal(gold.ToString(), Text("Canvas/MainUI/gold/Text"));
        Tap(fish);
        Assert.Equal(gold, Pref("cat1_coin_golds"));
        Assert.Equal(0, Coins);
        Ago("cat1_fish_time", 31);
        Host.Run(1f);
        Tap(fish);
        Assert.InRange(Pref("cat1_coin_golds") - gold, 5, 11);
        Assert.NotEqual(0, Coins);

        Click("Canvas/MainUI/eat");
        // The upper fridge door pays 1 to 2 of item 10 through the popup. Both doors then pay
        // nothing until the 60-minute cooldown has passed.
        Tap("MainGame/AllGameObject/eat_room/chufang/IceUpDoor");
        Assert.True(Active("Canvas/LevelUp/gotitem_bg"));
        Assert.True(Popup.ItemEffect.activeSelf);
        int milk = int.Parse(Popup.rewardcount.text.TrimStart('x'));
        Assert.InRange(milk, 1, 2);
        Send("GameData", "CloseEffect");
        Assert.Equal(milk, Pref("cat1_items_10"));
        Tap("MainGame/AllGameObject/eat_room/chufang/IceUpDoor");
        Tap("MainGame/AllGameObject/eat_room/chufang/IceDownDoor");
        Assert.False(Active("Canvas/LevelUp"));
        Ago("cat1_icebox_time", 61);
        Tap("MainGame/AllGameObject/eat_room/chufang/IceUpDoor");
        Assert.True(Active("Canvas/LevelUp"));
    }

    [Fact]
    public void TheFlowerSofaAndBathEventsPayUpToTheirRowMaximumAndKeepTheirCooldowns()
    {
        Returning(50, Quiet);
        // Each event fires 40 times just past its cooldown to hit its smallest pay of 5 and its
        // row's maximum. It then fires once inside the cooldown and pays nothing.
        foreach (var (method, key, max, cd) in new[] { ("GotFlowerReward", "cat1_flower_time", 11, 30), ("GotSofaReward", "cat1_sofa_time", 10, 120), ("GotBatheReward", "cat1_bathe_time", 11, 30) })
        {
            var paid = new System.Collections.Generic.List<int>();
            for (int i = 0; i < 40; i++)
            {
                int gold = Pref("cat1_coin_golds");
                Ago(key, cd + 1);
                Send("GameData", method);
                paid.Add(Pref("cat1_coin_golds") - gold);
                if (method == "GotFlowerReward") Assert.NotEqual(0, Coins);
            }
            Assert.Equal(5, paid.Min());
            Assert.Equal(max, paid.Max());
            int before = Pref("cat1_coin_golds");
            Ago(key, cd - 1);
            Send("GameData", method);
            Assert.Equal(before, Pref("cat1_coin_golds"));
        }
        // The bath reward also shows GotGold in the bath room panel for about a second.
        Host.Run(1.1f);
        Ago("cat1_bathe_time", 31);
        Send("GameData", "GotBatheReward");
        Assert.True(Go("Canvas/batheroom/GotGold").activeSelf);
        Host.Run(1.1f);
        Assert.False(Go("Canvas/batheroom/GotGold").activeSelf);
    }

    [Fact]
    public void ThePrizePopupShowsTheItemCountAndMoodAndClosingGrantsThemAndRefreshesTheBars()
    {
        Returning(50, Quiet);
        // ShowEffects(1, 10, 3, 5) shows item 10 with count 3 and 5 mood. The items and the mood
        // land only on close, and the play bar shows 65 after 0.5 s.
        Popup.ShowEffects(1, 10, 3, 5);
        Assert.True(Active("Canvas/LevelUp"));
        Assert.False(Active("Canvas/LevelUp/level_bg"));
        Assert.True(Popup.ItemEffect.activeSelf);
        Assert.False(Popup.GoldEffect.activeSelf);
        Assert.Equal("prop_10", Popup.gotitem.sprite.name);
        Assert.Equal("心情值增加 5  点", Popup.moodtext.text);
        Assert.Equal(0, Pref("cat1_items_10"));
        TakePrize(3);
        Assert.False(Active("Canvas/LevelUp"));
        Assert.Equal(3, Pref("cat1_items_10"));
        Host.Run(0.5f);
        Assert.Equal(65, Pref("cat1_state_play"));
        Assert.Equal("65%", Text("Canvas/MainUI/play/value"));

        // A 1 in the second place pays gold: the gold effect shows, the item title hides and, with
        // no mood given, the mood text is empty.
        Popup.ShowEffects(1, 1, 25);
        Assert.True(Popup.GoldEffect.activeSelf);
        Assert.False(Go("Canvas/LevelUp/gotitem_bg/cn/tittle").activeSelf);
        Assert.Equal("", Popup.moodtext.text);
        TakePrize(25);
        Assert.Equal("25", Text("Canvas/MainUI/gold/Text"));
    }

    [Fact]
    public void AWatchedVideoPays20OrTheInterstitialOne10AndNoVideoShowsTheHint()
    {
        Returning(50, Quiet);
        // magicCanPlayVideo asks the platform once. Callback 1 opens the video box, 0 shows the
        // hint and 2 shows nothing. PlayVideoCallBack 0 pays 20 and 1 pays 10, each after a
        // second.
        Send("GameData", "magicCanPlayVideo");
        Assert.Equal(1, Count("IsHaveVideo(1)"));
        Send("GameData", "IsHaveVideoCallBack", "1");
        Assert.True(Active("Canvas/PlayVideoBox/PlayVideoBox/tittle"));
        Send("Canvas/PlayVideoBox/PlayVideoBox", "WatchVideo");
        Assert.False(Active("Canvas/PlayVideoBox"));
        Assert.Equal(1, Count("PlayVideo"));
        Send("GameData", "PlayVideoCallBack", "0");
        Assert.False(Active("Canvas/LevelUp"));
        Host.Run(1f);
        TakePrize(20);
        Send("GameData", "PlayVideoCallBack", "1");
        Host.Run(1f);
        TakePrize(10);
        Assert.Equal(30, Pref("cat1_coin_golds"));

        Send("GameData", "IsHaveVideoCallBack", "2");
        Assert.False(Active("Canvas/TextHint"));
        Send("GameData", "IsHaveVideoCallBack", "0");
        Assert.Equal("视频暂时无法观看。请稍候再试！", Text("Canvas/TextHint/TextHint/Text"));
        Click("Canvas/TextHint/TextHint/cn/ok");
        // Without internet even callback 1 shows the hint instead of the video box.
        Host.SetInternet(false);
        Send("GameData", "IsHaveVideoCallBack", "1");
        Assert.True(Active("Canvas/TextHint"));
        Assert.False(Active("Canvas/PlayVideoBox"));
    }

    [Fact]
    public void SharePays150OnceRatePays100AndHidesTheButtonAndTheOfferWallPaysItsPoints()
    {
        Returning(50, Quiet);
        Root.Share(); // the share button's OnClick on GameRoot (GamePay on GameData has a Share of its own)
        Assert.Equal(1, Count("share"));
        // The first share pays 150 after a second; a second ok pays nothing.
        Send("GameData", "ShareCallBack", "ok");
        Host.Run(1f);
        TakePrize(150);
        Send("GameData", "ShareCallBack", "ok");
        Host.Run(1f);
        Assert.False(Active("Canvas/LevelUp"));
        Assert.Equal(150, Pref("cat1_coin_golds"));

        // Rating pays 100, hides both rate buttons and writes the plain PlayerPrefs key 5star,
        // after which Rate no longer calls out.
        Send("GameData", "ShowRate");
        Send("GameData", "Rate");
        Assert.Equal(1, Count("comment"));
        Send("GameData", "RateCallBack");
        Assert.False(Active("Canvas/Rate"));
        Assert.False(Active("Canvas/MainUI/Rate"));
        Assert.Equal(1, PlayerPrefs.GetInt("5star"));
        TakePrize(100);
        Send("GameData", "Rate");
        Assert.Equal(1, Count("comment"));

        // The offer wall pays the points it reports, and 0 opens no popup; the total is 150 + 100
        // + 35 = 285.
        Send("GameData", "OfferCallback", "35");
        TakePrize(35);
        Send("GameData", "OfferCallback", "0");
        Assert.False(Active("Canvas/LevelUp"));
        Assert.Equal(285, Pref("cat1_coin_golds"));
    }
}
