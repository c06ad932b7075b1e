/*
 * Handles the cat game's reward, discount and purchase flows, and keeps their progress in
 * CryptoPrefs under "cat1_" keys. Timed rewards store a Unix-style stamp from DateTimeToStamp and
 * compare it with DateTime.Now on the next tap. Daily sign-in keeps a table of one reward index
 * per day and a claim count that indexes it. Some grants go straight to GotProps; others are
 * queued in Got_Prop_Buffer as "itemId&count" strings and granted later by MagicOneReward or
 * MagicDoubleReward. Panel open and close calls pair up banner and interstitial ad calls on
 * GamePay through the IsBannerAD flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class GameRoot : MonoBehaviour
{
    //
    //打折，确保第一个为猫饼干，第二个为水果猫;这个函数执行后会马上弹出猫饼干折扣和水果猫折扣
    //
    public void DiscountOn()
    {
        // The catch only rethrows, so any exception from CryptoPrefs or the Discount component
        // reaches the caller unchanged.
        try
        {
            // The slot-one key acts as the "already seeded" marker, so the defaults below are
            // written only once per save.
            if (CryptoPrefs.HasKey("cat1_discount_one"))
            {

                _GameData.GetComponent<Discount>().ShowDiscount();
            }
            else
            {
                // The first run always offers promotion ids 1 and 2, with both paid flags cleared
                // and the offer start time stamped for the countdown.
                CryptoPrefs.SetInt("cat1_discount_one", 1);
                CryptoPrefs.SetInt("cat1_discount_two", 2);
                CryptoPrefs.SetInt("cat1_discount_onepay", 0);
                CryptoPrefs.SetInt("cat1_discount_twopay", 0);
                CryptoPrefs.SetInt("cat1_discount_time", DateTimeToStamp(DateTime.Now));
                _GameData.GetComponent<Discount>().ShowDiscount();
            }
        }
        catch (Exception)
        {

            throw;
        }

    }
    //重置折扣,将1，2重新随机产生折扣
    public void restDiscount()
    {
        int Temp;
        // Both picks come from 3..Count inclusive, because Range's int upper bound is exclusive;
        // ids 1 and 2 are reserved for the first-run offer. With Count = 5, the candidates are 3,
        // 4 and 5.
        int rand1 = Temp = UnityEngine.Random.Range(3, Res.PromotionInfos.Count + 1);
        // Redraws until the second pick differs from the first, so the two slots never show the
        // same promotion; the loop can only end when PromotionInfos holds at least four entries.
        while (rand1 == Temp)
        {
            rand1 = UnityEngine.Random.Range(3, Res.PromotionInfos.Count + 1);
        }
        // The start time is not rewritten here, so the existing countdown stamp is kept.
        CryptoPrefs.SetInt("cat1_discount_one", Temp);
        CryptoPrefs.SetInt("cat1_discount_two", rand1);
        CryptoPrefs.SetInt("cat1_discount_onepay", 0);
        CryptoPrefs.SetInt("cat1_discount_twopay", 0);
        _GameData.GetComponent<Discount>().ShowDiscount();
    }
    /*================================================
    //
    //显示签到奖励界面
    //
    //==================================================
    */
    public void ShowSignReward()
    {
        // Panel index 11 is passed to ManagerUI to open the sign-in view.
        ManagerUI(11);

        _GameData.GetComponent<AudioController>().PlayGameSound(10, 5.0f, false);

        // Each call alternates between the two ad calls through StepAD.
        GetStepAD();//这里是广告的控制逻辑
    }
    /*====================================
     * 
     * 关闭签到奖励
     * 
     =====================================*/
    public void CloseSignReward()
    {
        // Shows in-app ad 2 only when the Task panel is still open underneath.
        if(UIRoot.Find("Task").gameObject.activeSelf)
        {
            //这里弹出荒废的广告
            GamePay.GetInstance().ShowInAD(2);
        }

        // Outside room 4 the UI returns to panel 0 and the banner is shown once; in room 4 only
        // the Task panel is hidden, leaving the current view in place.
        if (roomid != 4)
        {
            ManagerUI(0);
            //这里弹出water广告
            if (IsBannerAD == false)
            {
                GamePay.GetInstance().MyShowToast();
                IsBannerAD = true;
            }
        }
        else
        {
            UIRoot.Find("Task").gameObject.SetActive(false);
        }

        // Reactivates the main scene in case an earlier panel hid it.
        if (MainGameObject.activeSelf == false)
            MainGameObject.SetActive(true);

        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5.0f, false);
        // Clears leftover magic-reward state after the panel closes.
        DelMagicRewards();
    }


    /*
     * 
     * 签到奖励
     * 
     * */
    private void SignReward()
    {
        // di_flag is the next day number to fill, starting at day 1.
        int di_flag = 1;
        // Runs only on a fresh save; once the day-1 key exists, RestSignRewards is the only code
        // here that rewrites the table.
        if (!CryptoPrefs.HasKey("cat1_signreward_day" + 1))
        {
            // Walks the table in order and stores, for each day, the index of the first entry with
            // that Day, then moves on to the next day. For Days [1,1,2,3], day1=0, day2=2 and
            // day3=3. A day whose first entry sits before the previous day's chosen entry is never
            // stored.
            for (int i = 0; i < Res.SignRewardInfos.Count; i++)
            {
                if (Res.SignRewardInfos[i].Day == di_flag)
                {
                    CryptoPrefs.SetInt("cat1_signreward_day" + di_flag, i);

                    di_flag++;

                }
            }
        }
    }
    /*
     * 
     * 每天重新生成刚开始的签到奖励
     * 
     */
    private void RestSignRewards()
    {
        // One bucket of SignRewardInfos indices per day 1 to 7; entries with any other Day value
        // are ignored.
        List<int> lists_1 = new List<int>();
        List<int> lists_2 = new List<int>();
        List<int> lists_3 = new List<int>();
        List<int> lists_4 = new List<int>();
        List<int> lists_5 = new List<int>();
        List<int> lists_6 = new List<int>();
        List<int> lists_7 = new List<int>();

        for (int i = 0; i < Res.SignRewardInfos.Count; i++)
        {
            switch (Res.SignRewardInfos[i].Day)
            {
                case 1:
                    lists_1.Add(i);
                    break;
                case 2:
                    lists_2.Add(i);
                    break;
                case 3:
                    lists_3.Add(i);
                    break;
                case 4:
                    lists_4.Add(i);
                    break;
                case 5:
                    lists_5.Add(i);
                    break;
                case 6:
                    lists_6.Add(i);
                    break;
                case 7:

                    lists_7.Add(i);
                    break;
                default:
                    break;
            }
        }
        // Picks one random index per day. Every day 1 to 7 needs at least one entry: Range(0, 0)
        // returns 0, and indexing an empty list throws.
        CryptoPrefs.SetInt("cat1_signreward_day" + 1, lists_1[UnityEngine.Random.Range(0, lists_1.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day" + 2, lists_2[UnityEngine.Random.Range(0, lists_2.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day" + 3, lists_3[UnityEngine.Random.Range(0, lists_3.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day" + 4, lists_4[UnityEngine.Random.Range(0, lists_4.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day" + 5, lists_5[UnityEngine.Random.Range(0, lists_5.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day" + 6, lists_6[UnityEngine.Random.Range(0, lists_6.Count)]);
        CryptoPrefs.SetInt("cat1_signreward_day" + 7, lists_7[UnityEngine.Random.Range(0, lists_7.Count)]);
    }

    /*
     * 
     * 每天重写刷新签到可获得的时间
     * 
     * */
    private void SyncSignRewards()
    {
        try
        {

            // Without a last-claim stamp the player has never claimed, so the else branch seeds
            // the fixed table and allows a claim.
            if (CryptoPrefs.HasKey("cat1_signreward_gottime"))
            {
                DateTime time = DateTime.Now;//获得当前的时间
                DateTime lastGetRewardTime = StampToDateTime(CryptoPrefs.GetInt("cat1_signreward_gottime", 0).ToString());//获得上次领取时间
                DateTime zeroTime = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0);//获得今天的零点

                // The claim reopens once the last claim falls before today's midnight. For a claim
                // at 23:50 yesterday checked at 00:10, the gap is 600 s, so a claim is allowed; a
                // claim at 00:05 today gives a negative gap.
                if ((zeroTime - lastGetRewardTime).TotalSeconds > 0)//如果今天的零点比上次领取的时间大,必然会返回正数,此时间单位为：s
                {
                    // After seven claims the table is redrawn and the count restarts, so the next
                    // claim reads day 1 again.
                    if (CryptoPrefs.GetInt("cat1_signreward_got", 0) >= 7)//如果领取的次数达到7，那么就重新生成签到信息
                    {
                        RestSignRewards();
                        CryptoPrefs.SetInt("cat1_signreward_got", 0);//领取奖励记数变成0
                    }
                    // IsGetSign is only set to true here; when today's claim is already used it
                    // keeps its current value, which GetSignBtn sets to false.
                    IsGetSign = true;
                }

            }
            else
            {
                SignReward();
                IsGetSign = true;
            }
            // Pushes the claim-available state to the sign-in UI in every branch.
            _GameData.GetComponent<SignReward>().SyncSign(IsGetSign);
        }
        catch (Exception)
        {

            throw;
        }

    }

    /*
     * 监听木箱上按钮
     * 
     * */

    public void GetSignBtn()
    {
        // Clearing the flag first means a second tap before the panel closes grants nothing.
        if (IsGetSign)
        {
            IsGetSign = false;
            // Stamps the claim time that SyncSignRewards compares with midnight.
            CryptoPrefs.SetInt("cat1_signreward_gottime", (DateTimeToStamp(DateTime.Now)));
            CryptoPrefs.SetInt("cat1_signreward_got", CryptoPrefs.GetInt("cat1_signreward_got", 0) + 1);
            // The count has just been incremented, so it is the day number (1..7) for this claim.
            // A count going from 2 to 3 reads cat1_signreward_day3 and grants that SignRewardInfos
            // entry's ItemId and Number.
            GotProps(Res.SignRewardInfos[CryptoPrefs.GetInt("cat1_signreward_day" + CryptoPrefs.GetInt("cat1_signreward_got", 0), 0)].ItemId,
            Res.SignRewardInfos[CryptoPrefs.GetInt("cat1_signreward_day" + CryptoPrefs.GetInt("cat1_signreward_got", 0), 0)].Number);
            _GameData.GetComponent<SignReward>().SyncSign(IsGetSign);
            SyncCoins();
            _GameData.GetComponent<AudioController>().PlayGameSound(16, 5.0f, false);
            GotItFinish();
            // Invoke looks up the method by its string name, so renaming CloseSignReward would
            // silently stop the auto-close after 2 seconds.
            Invoke("CloseSignReward", 2f);
        }
    }

    /*
     * 钓鱼领取鱼食物
     */
    public void GotFishReward()
    {
        try
        {
            // With no stored stamp, the first tap pays out at once through the else branch.
            if (CryptoPrefs.HasKey("cat1_fish_time"))
            {
                DateTime time = DateTime.Now;//获得当前的时间
                TimeSpan elapsed = time - StampToDateTime(CryptoPrefs.GetInt("cat1_fish_time", 0).ToString());

                // CD is compared against seconds after multiplying by 60, so it is read in
                // minutes; a CD of 30 needs more than 1800 s since the last claim. Row 69 is
                // shared with the flower and bath rewards, but each has its own timestamp key.
                if (elapsed.TotalSeconds > Res.RewardInfos[69].CD * 60)
                {
                    // The int Range excludes its upper bound, so +1 makes MaxReward itself
                    // reachable, as at the other reward sites.
                    GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward + 1));
                    // The new stamp is written only on a payout, so taps during the cooldown do
                    // not restart it.
                    CryptoPrefs.SetInt("cat1_fish_time", (DateTimeToStamp(DateTime.Now)));
                    //飞金币
                    int GoldNumber = UnityEngine.Random.Range(1, 6);
                    // GoldNumber is 1 to 5, since the int Range excludes 6; each coin gets a
                    // random offset of up to 0.7 on x and z and plays the coin sound.
                    for (int i = 0; i < GoldNumber; i++)
                    {
                        float ran = UnityEngine.Random.Range(0f, 0.7f);
                        // Loads the "jinbi" prefab from Resources for each coin and parents it
                        // under the living room's showgold node.
                        GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                        coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                        coin.name = "jinbi";
                        coin.GetComponent<gotgold>().ShowGold(new Vector3(1.33f, 1.3f, 1f), new Vector3(1.33f - ran, 0.2f, 1 + ran));
                        _GameData.GetComponent<AudioController>().PlayGameSound(12, 5.0f, false);
                    }

                }
            }
            else
            {
                GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward + 1));
                CryptoPrefs.SetInt("cat1_fish_time", (DateTimeToStamp(DateTime.Now)));
                //飞金币
                int GoldNumber = UnityEngine.Random.Range(1, 6);
                for (int i = 0; i < GoldNumber; i++)
                {
                    float ran = UnityEngine.Random.Range(0f, 0.7f);
                    GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                    coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                    coin.name = "jinbi";
                    coin.GetComponent<gotgold>().ShowGold(new Vector3(1.33f, 1.3f, 1f), new Vector3(1.33f - ran, 0.2f, 1 + ran));
                    _GameData.GetComponent<AudioController>().PlayGameSound(12, 5.0f, false);
                }

            }
        }
        catch (Exception)
        {

            throw;
        }
    }
    /*
     * 抱枕领取
     */
    public void GotFlowerReward()
    {
        try
        {
            if (CryptoPrefs.HasKey("cat1_flower_time"))
            {
                DateTime time = DateTime.Now;//获得当前的时间
                TimeSpan elapsed = time - StampToDateTime(CryptoPrefs.GetInt("cat1_flower_time", 0).ToString());

                // Uses the same row-69 cooldown in minutes as the fishing reward, but tracks it
                // under its own key.
                if (elapsed.TotalSeconds > Res.RewardInfos[69].CD * 60)
                {
                    GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward + 1));
                    CryptoPrefs.SetInt("cat1_flower_time", (DateTimeToStamp(DateTime.Now)));

                    //飞金币
                    int GoldNumber = UnityEngine.Random.Range(1, 6);
                    for (int i = 0; i < GoldNumber; i++)
                    {
                        float ran = UnityEngine.Random.Range(0f, 0.7f);
                        GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                        coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                        coin.name = "jinbi";
                        // Coins are placed at the flower object before ShowGold animates them from
                        // the fixed start point to a random end point.
                        coin.transform.position = MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").position;
                        coin.GetComponent<gotgold>().ShowGold(new Vector3(0.57f, 0.85f, 0), new Vector3(1.33f - ran, 0.35f, ran));
                        _GameData.GetComponent<AudioController>().PlayGameSound(12, 5.0f, false);
                    }
                }
            }
            else
            {
                GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward + 1));
                CryptoPrefs.SetInt("cat1_flower_time", (DateTimeToStamp(DateTime.Now)));
                //飞金币
                int GoldNumber = UnityEngine.Random.Range(1, 6);
                for (int i = 0; i < GoldNumber; i++)
                {
                    float ran = UnityEngine.Random.Range(0f, 0.7f);
                    GameObject coin = Instantiate(Resources.Load("jinbi")) as GameObject;
                    coin.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                    coin.name = "jinbi";
                    coin.transform.position = MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").position;
                    // On the first claim, both the start and end x come from the flower's current
                    // x position instead of the fixed values used on repeat claims.
                    coin.GetComponent<gotgold>().ShowGold(new Vector3(MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").position.x
                        , 0.85f, 0), new Vector3(MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").position.x + ran, 0.35f, ran));
                    _GameData.GetComponent<AudioController>().PlayGameSound(12, 5.0f, false);
                }

            }
        }
        catch (Exception)
        {

            throw;
        }

    }

    /*
     * 沙发领取
     */
    public void GotSofaReward()
    {

        if (CryptoPrefs.HasKey("cat1_sofa_time"))
        {
            DateTime time = DateTime.Now;//获得当前的时间
            TimeSpan elapsed = time - StampToDateTime(CryptoPrefs.GetInt("cat1_sofa_time", 0).ToString());

            // Here TotalMinutes is compared with CD * 60, so row 49's CD is read in hours; a CD of
            // 2 needs more than 120 minutes. No coin effect or SyncCoins call follows.
            if (elapsed.TotalMinutes > Res.RewardInfos[49].CD * 60)
            {
                GotProps(Res.RewardInfos[49].Itemid, UnityEngine.Random.Range(Res.RewardInfos[49].MiniReward, Res.RewardInfos[49].MaxReward + 1));
                CryptoPrefs.SetInt("cat1_sofa_time", (DateTimeToStamp(DateTime.Now)));
            }

        }
        else
        {
            GotProps(Res.RewardInfos[49].Itemid, UnityEngine.Random.Range(Res.RewardInfos[49].MiniReward, Res.RewardInfos[49].MaxReward + 1));
            CryptoPrefs.SetInt("cat1_sofa_time", (DateTimeToStamp(DateTime.Now)));
        }
    }
    /*
     * 小浴缸
     * 
     * */
    public void GotBatheReward()
    {
        try
        {
            if (CryptoPrefs.HasKey("cat1_bathe_time"))
            {
                DateTime time = DateTime.Now;//获得当前的时间
                TimeSpan elapsed = time - StampToDateTime(CryptoPrefs.GetInt("cat1_bathe_time", 0).ToString());

                // Uses the row-69 cooldown in minutes, like fishing and the flower.
                if (elapsed.TotalSeconds > Res.RewardInfos[69].CD * 60)
                {
                    GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward + 1));
                    CryptoPrefs.SetInt("cat1_bathe_time", (DateTimeToStamp(DateTime.Now)));

                    // Rewind restarts the sprite animation from its first frame each time the gold
                    // effect is shown.
                    UIRoot.Find("batheroom/GotGold").gameObject.SetActive(true);
                    UIRoot.Find("batheroom/GotGold").GetComponent<UGUISpriteAnimation>().Rewind();
                    _GameData.GetComponent<AudioController>().PlayGameSound(28, 5.0f, false);
                    // The effect is hidden after 1.0 s and the coin display refreshes after 1.5 s;
                    // the first-claim branch hides the effect at 1.5 s instead.
                    Invoke("BatheGotGoldEffect", 1.0f);
                    Invoke("SyncCoins", 1.5f);
                }
            }
            else
            {
                GotProps(Res.RewardInfos[69].Itemid, UnityEngine.Random.Range(Res.RewardInfos[69].MiniReward, Res.RewardInfos[69].MaxReward + 1));
                CryptoPrefs.SetInt("cat1_bathe_time", (DateTimeToStamp(DateTime.Now)));
                UIRoot.Find("batheroom/GotGold").gameObject.SetActive(true);
                UIRoot.Find("batheroom/GotGold").GetComponent<UGUISpriteAnimation>().Rewind();
                _GameData.GetComponent<AudioController>().PlayGameSound(28, 5.0f, false);
                Invoke("BatheGotGoldEffect", 1.5f);
                Invoke("SyncCoins", 1.5f);
            }
        }
        catch (Exception)
        {

            throw;
        }

    }

    /// <summary>
    /// Invoked by name from GotBatheReward to hide the bath gold effect.
    /// </summary>
    private void BatheGotGoldEffect()
    {
        UIRoot.Find("batheroom/GotGold").gameObject.SetActive(false);
    }

    /*
     * 冰箱当日遗留
     * 
     * */
    public void GotIceBoxReward()
    {
        try
        {
            if (CryptoPrefs.HasKey("cat1_icebox_time"))
            {
                DateTime time = DateTime.Now;//获得当前的时间
                TimeSpan elapsed = time - StampToDateTime(CryptoPrefs.GetInt("cat1_icebox_time", 0).ToString());

                // Row 66's CD is compared with minutes directly, without the factor of 60 used by
                // other rewards.
                if (elapsed.TotalMinutes > Res.RewardInfos[66].CD)
                {
                    // The reward is queued rather than granted: the "itemId&count" string in
                    // Got_Prop_Buffer is paid out later by MagicOneReward or MagicDoubleReward
                    // when the player accepts the shown effect.
                    int number = UnityEngine.Random.Range(Res.RewardInfos[66].MiniReward, Res.RewardInfos[66].MaxReward + 1);
                    Got_Prop_Buffer.Add(Res.RewardInfos[66].Itemid + "&" + number);
                    _GameData.GetComponent<ShowEffect>().ShowEffects(1, Res.RewardInfos[66].Itemid, number, 0);
                    // The cooldown stamp is written as soon as the reward is queued.
                    CryptoPrefs.SetInt("cat1_icebox_time", (DateTimeToStamp(DateTime.Now)));

                }

            }
            else
            {
                int number = UnityEngine.Random.Range(Res.RewardInfos[66].MiniReward, Res.RewardInfos[66].MaxReward + 1);
                Got_Prop_Buffer.Add(Res.RewardInfos[66].Itemid + "&" + number);

                _GameData.GetComponent<ShowEffect>().ShowEffects(1, Res.RewardInfos[66].Itemid, number, 0);
                CryptoPrefs.SetInt("cat1_icebox_time", (DateTimeToStamp(DateTime.Now)));
            }
        }
        catch (Exception)
        {

            throw;
        }

    }

    private void testLangu()
    {
        // Forces the Chinese UI: for each paired element, the Chinese object is activated and the
        // "_e" or "en" object is hidden, and three Discount labels get Chinese text.
        IsChinese = true;
        UIRoot.Find("Discount/tt_cn").gameObject.SetActive(true);
        UIRoot.Find("Discount/tt_en").gameObject.SetActive(false);
        UIRoot.Find("Discount/one/Gift/Send").GetComponent<Text>().text = "送";
        UIRoot.Find("Discount/two/Gift/Send").GetComponent<Text>().text = "送";
        UIRoot.Find("Discount/tt_time").GetComponent<Text>().text = "剩余时间";

        //升级
        UIRoot.Find("LevelUp/level_bg/cn").gameObject.SetActive(true);
        UIRoot.Find("LevelUp/level_bg/en").gameObject.SetActive(false);
        UIRoot.Find("LevelUp/gotitem_bg/cn").gameObject.SetActive(true);
        UIRoot.Find("LevelUp/gotitem_bg/en").gameObject.SetActive(false);
        //玩耍 ，文字
        UIRoot.Find("LittleGame/Tittle").gameObject.SetActive(true);
        UIRoot.Find("LittleGame/Tittle_e").gameObject.SetActive(false);
        //拍照
        UIRoot.Find("Photo/share_btn").gameObject.SetActive(true);
        UIRoot.Find("Photo/share_btn_e").gameObject.SetActive(false);
        UIRoot.Find("Photo/save_btn").gameObject.SetActive(true);
        UIRoot.Find("Photo/save_btn_e").gameObject.SetActive(false);
        //商店//购买足够
        UIRoot.Find("Shopping/Gold_Btn0/gold").gameObject.SetActive(true);
        UIRoot.Find("Shopping/Gold_Btn0/gold_e").gameObject.SetActive(false);
        UIRoot.Find("Shopping/Money_Btn0/diamond").gameObject.SetActive(true);
        UIRoot.Find("Shopping/Money_Btn0/diamond_e").gameObject.SetActive(false);
        UIRoot.Find("Shopping/Food_Btn0/food").gameObject.SetActive(true);
        UIRoot.Find("Shopping/Food_Btn0/food_e").gameObject.SetActive(false);
        UIRoot.Find("Shopping/Toy_Btn0/toy").gameObject.SetActive(true);
        UIRoot.Find("Shopping/Toy_Btn0/toy_e").gameObject.SetActive(false);
        UIRoot.Find("Shopping/Tt/tt").gameObject.SetActive(true);
        UIRoot.Find("Shopping/Tt/tt_e").gameObject.SetActive(false);
        //任务
        UIRoot.Find("Task/tt").gameObject.SetActive(true);
        UIRoot.Find("Task/tt_e").gameObject.SetActive(false);
        //解锁
        UIRoot.Find("UnlockHint/tittle").gameObject.SetActive(true);
        UIRoot.Find("UnlockHint/tittle_e").gameObject.SetActive(false);
        UIRoot.Find("UnlockHint/btn").gameObject.SetActive(true);
        UIRoot.Find("UnlockHint/btn_e").gameObject.SetActive(false);
        //拼图
        UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish/Finish").gameObject.SetActive(true);
        UIRoot.Find("Jigsaw/Jigsaw/ToNext/Finish/Finish_e").gameObject.SetActive(false);
        UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next/Continue").gameObject.SetActive(true);
        UIRoot.Find("Jigsaw/Jigsaw/ToNext/Next/Continue_e").gameObject.SetActive(false);
        //魔法猫
        UIRoot.Find("MagicCat/LaHua/Tittle").gameObject.SetActive(true);
        UIRoot.Find("MagicCat/LaHua/Tittle_e").gameObject.SetActive(false);
        UIRoot.Find("GotShow/GotIt").gameObject.SetActive(true);
        UIRoot.Find("GotShow/GotIt_e").gameObject.SetActive(false);
        //拍照
        GameObject.Find("CanvasPhoto").transform.Find("Logo/Logo").gameObject.SetActive(true);
        GameObject.Find("CanvasPhoto").transform.Find("Logo/Logo_e").gameObject.SetActive(false);
        UIRoot.Find("SignReward/dayicon").gameObject.SetActive(true);
        UIRoot.Find("SignReward/dayicon_e").gameObject.SetActive(false);
    }
    public void GotRewardTimeEffect()
    {
        // Shows the effect for the oldest queued reward only and removes it, leaving any later
        // entries for the next call.
        if (Got_Prop_Buffer.Count > 0)
        {
            // Entries are "itemId&count"; Convert.ToInt32 throws on text that is not a number.
            string[] hua = Got_Prop_Buffer[0].Split('&');

            _GameData.GetComponent<ShowEffect>().ShowEffects(1, Convert.ToInt32(hua[0]), Convert.ToInt32(hua[1]), 0);


            Got_Prop_Buffer.RemoveAt(0);
        }


    }

    /*
     * 显示节日的界面
     * 
     * */
    public void GotChritmasUI()
    {
        UIRoot.Find("GetChristmas").gameObject.SetActive(true);
        if (IsChinese)
        {
            UIRoot.Find("GetChristmas/CN").gameObject.SetActive(true);
            UIRoot.Find("GetChristmas/EN").gameObject.SetActive(false);
        }
        else
        {
            UIRoot.Find("GetChristmas/EN").gameObject.SetActive(true);
            UIRoot.Find("GetChristmas/CN").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Grants the oldest queued reward at double its count, so "12&amp;3" becomes GotProps(12, 6);
    /// the whole buffer is then cleared, dropping any other entries.
    /// </summary>
    public void MagicDoubleReward()
    {
        if (Got_Prop_Buffer.Count > 0)
        {
            string[] hua = Got_Prop_Buffer[0].Split('&');
            GotProps(Convert.ToInt32(hua[0]), Convert.ToInt32(hua[1]) * 2);
            Got_Prop_Buffer.Clear();

            // Refreshes coins, food and toys, since the queued item can belong to any of these
            // kinds.
            SyncCoins();
            SyncFoodItems();
            SyncToyCount();

            // With an empty buffer nothing is granted and the panel stays open, unlike
            // MagicOneReward.
            GotPropClose();
            GotItFinish();
        }



    }
    /// <summary>
    /// Same as MagicDoubleReward but at the queued count, and the panel is closed even when the
    /// buffer is empty.
    /// </summary>
    public void MagicOneReward()
    {

        if (Got_Prop_Buffer.Count > 0)
        {
            string[] hua = Got_Prop_Buffer[0].Split('&');
            GotProps(Convert.ToInt32(hua[0]), Convert.ToInt32(hua[1]));
            Got_Prop_Buffer.Clear();

            SyncCoins();
            SyncFoodItems();
            SyncToyCount();
            GotItFinish();

        }
        GotPropClose();

    }
    /*
     * =========================
     * =========================
     * 
     * 一键叫醒按钮功能
     * 
     * ============================
     * ============================
     * */
    public void NaoZhongDing()
    {
        // Plays the alarm clock animation and sound in the bedroom.
        Animator naozhongAnimator = MainGame.transform.Find("AllGameObject/sleep_room/woshi/naozhong").GetComponent<Animator>();
        naozhongAnimator.Play("naozhongding");

        _GameData.GetComponent<AudioController>().PlayGameSound(21, 5.0f, false);
    }


    /*
     * 一键增加能量药水
     * 
     * */


    public void  NengLiangPotion()
    {

        // The button sound plays before the coin check, so it plays whether or not the player can
        // pay.
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);

        // Costs 5 of the "cat1_coin_money" balance; with less, the player is sent to GoToStoneShop
        // instead.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= 5)
        {
            CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - 5);
            //把猫咪的睡眠值拉满
            value_change(Cat_Sleep_Value, 100, 4);
            //猫咪播放开心动画
            if (_GameData.GetComponent<AnimationController>().isIdle())
            {
                // The level-up animation plays only if the cat is idle, and happyplayend is
                // invoked by name after 3.5 s to end it.
                _GameData.GetComponent<CatController>().CatStateAnima = (int)catstateanima_enum.LevelUp;
                _GameData.GetComponent<AnimationController>().play("catlevel");
                Invoke("happyplayend", 3.5f);
            }

            //猫咪睡觉处理
            if (_GameData.GetComponent<AnimationController>().isStateOn("sleepidle"))
            {
                // A cat in the sleepidle state is woken, since its sleep value is now full.
                _GameData.GetComponent<CatController>().WakeUp();
            }

            //挂金币
            SyncCoins();
        }
        else
        {
            GoToStoneShop();
        }
        //关闭提示对话框
        if (UIRoot.Find("Hint").gameObject.activeSelf)
        {
            UIRoot.Find("Hint").gameObject.SetActive(false);
        }
    }
    /*
     * 
     * 一键扶缘
     * 
     * */
    public void FuYuanPotion()
    {
        // Costs 10 coins; with less, nothing happens and no shop is opened.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= 10)
        {
            CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - 10);
            
            //属性拉满
            Cat_Sleep_Value = 100;
            Cat_Play_Value = 100;
            Cat_Eat_Value = 100;
            Cat_Shit_Value = 100;
            Cat_Bathe_Value = 100;

            //挂金币
            SyncCoins();
        }
    }

    /// <summary>
    /// Both branches do the same thing: show the price and store price, item id and type for
    /// BuyUnLock, which runs when the player confirms.
    /// </summary>
    public void BuyUnLockGoods(int price, int itemid, int unlocktype = 0)
    {
        UnLockType = unlocktype;
        if (UnLockType == 0)
        {
            UIRoot.Find("UnlockHint").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/Text").GetComponent<Text>().text = price.ToString();
            UnLockMoney = price;
            UnLockId = itemid;
        }
        else
        {
            UIRoot.Find("UnlockHint").gameObject.SetActive(true);
            UIRoot.Find("UnlockHint/Text").GetComponent<Text>().text = price.ToString();

            UnLockMoney = price;
            UnLockId =  itemid;
        }

    }

    /// <summary>
    /// unlocktype 0 buys an item through the reward queue; any other type unlocks a fitting-room
    /// cloth under the key "cat1_colth_{type}_{id}".
    /// </summary>
    public void BuyUnLock()
    {
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= UnLockMoney)
        {
            if (UnLockType == 0)
            {

                // The item is queued as "id&1" and shown through ShowEffect; the grant itself
                // happens when MagicOneReward or MagicDoubleReward consumes the queue.
                Got_Prop_Buffer.Add(UnLockId + "&" + 1);

                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - UnLockMoney);
                SyncCoins();
                _GameData.GetComponent<ShowEffect>().ShowEffects(1, UnLockId, 1, 0);
            }
            else
            {
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - UnLockMoney);
                CryptoPrefs.SetInt("cat1_colth_" + (UnLockType) + "_" + UnLockId, 1);//打开家具已经解锁
                SyncCoins();
                UIRoot.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
            }

            CloseBuyUnLockGoods();
        }
        else
        {
            // When the balance is short, the Discount panel opens unless both discount offers are
            // already paid, in which case StoneLess is called.
            if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 1 && CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 1)
            {
                StoneLess();
            }
            else
            {
                GameObject.Find("Canvas").transform.Find("Discount").gameObject.SetActive(true);
                GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(10, 5.0f, false);
            }
            // The unlock hint is closed on both the success and shortfall paths.
            CloseBuyUnLockGoods();
        }
    }

    public void CloseBuyUnLockGoods()
    {
        UIRoot.Find("UnlockHint").gameObject.SetActive(false);

        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
    }

    public void CloseShopGolds()
    {
        UIRoot.Find("BuyItemHint").gameObject.SetActive(false);

        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
    }
    /// <summary>
    /// Alternates GetADOne and GetADTwo on each call; StepAD values other than 0 or 1 make it do
    /// nothing.
    /// </summary>
    public void GetStepAD()
    {
        if (StepAD == 0)
        {
            GamePay.GetInstance().GetADOne();
            StepAD = 1;
        }
        else if (StepAD == 1)
        {
            GamePay.GetInstance().GetADTwo();
            StepAD = 0;
        }
    }
    public void ShowLittleGameReturn()
    {
        // The ReturnTT prefab is created only on the first call and kept in GameReturn; later
        // calls reuse it.
        if (fristGameReturn == false)
        {
            GameReturn = Instantiate(Resources.Load("CanvasLoad/ReturnTT")) as GameObject;
            // Parented under the ReturnTT node, then reset to a local scale of 1 and the origin so
            // it sits at the parent's position.
            GameReturn.transform.SetParent(UIRoot.Find("ReturnTT").transform);
            GameReturn.name = "ReturnTT";
            GameReturn.transform.localScale = new Vector3(1, 1, 1);
            GameReturn.transform.localPosition = new Vector3(0, 0, 0);
            GameReturn.transform.localRotation = new Quaternion(0, 0, 0, 0);
            GameReturn.GetComponent<ReturnTTScript>().ShowReturnTT(IsChinese);
            fristGameReturn = true;
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
        // If the panel is already open, only the click sound plays.
        if (UIRoot.Find("ReturnTT").gameObject.activeSelf)
            return;
        UIRoot.Find("ReturnTT").gameObject.SetActive(true);
        // Native ad loading is checked each time the panel is opened.
        GamePay.GetInstance().IsNativeLoaded();
    }

    public void Share()
    {
        GamePay.GetInstance().Share();
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
    }

    public void Rate()
    {
        GamePay.GetInstance().RateGame();
        _GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
    }

    /// <summary>
    /// Closes the rate panel, records that it was closed from inside it, then moves on to
    /// GiftRateShow.
    /// </summary>
    public void CloseRateInThis()
    {
        CloseRate();
        RateInThis = true;
        GiftRateShow();
    }
    public void ShowRate()
    {
        UIRoot.Find("Rate").gameObject.SetActive(true);
        Animator rateAnimator = UIRoot.Find("Rate/Stars").gameObject.GetComponent<Animator>();
        // Restarts the stars animation from time 0 on every layer, and Update(0) applies that
        // first frame now rather than on the next frame.
        rateAnimator.Play("RateStars", -1, 0f);
        rateAnimator.Update(0f);
        ShareOrRateReward();
        _GameData.GetComponent<AudioController>().PlayGameSound(10, 5.0f, false);

        // Hides the banner while the rate panel is open; CloseRate shows it again and sets the
        // flag back.
        if (IsBannerAD == true)
        {
            GamePay.GetInstance().HideBannerAD();
            IsBannerAD = false;
        }
    }

    public void CloseRate()
    {
        UIRoot.Find("Rate").gameObject.SetActive(false);

        if (IsBannerAD == false)
        {
            GamePay.GetInstance().MyShowToast();
            IsBannerAD = true;
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5.0f, false);
    }
    /// <summary>
    /// The reward badge on the photo panel stays visible until the "cat1_share_reward" key exists;
    /// only the key's presence is checked, not its value.
    /// </summary>
    public void ShareOrRateReward()
    {
        if (CryptoPrefs.HasKey("cat1_share_reward"))
        {
            UIRoot.Find("Photo/reward").gameObject.SetActive(false);
        }
        else
        {
            UIRoot.Find("Photo/reward").gameObject.SetActive(true);
        }
    }

}
