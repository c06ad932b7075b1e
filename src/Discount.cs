/*
 * Runs the two-bundle discount panel. ShowDiscount fills each side from the promotion table rows
 * whose indices are saved under cat1_discount_one and cat1_discount_two. It wires each side's
 * button, then refreshes the bought overlays and the countdown. Stone-priced bundles are paid
 * in-game through PayDis; the other kind sets BuyNo and hands off to GamePay. SyncTime works out
 * the time left from a saved start stamp and rolls the offer over by whole days once it runs out,
 * and Update counts that time down on screen once a second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Discount : MonoBehaviour {

    public GameObject DiscountUI;
    public GameObject tt_cn;
    public GameObject tt_en;
    public Text Time;
    private float discounttime;
    private TimeSpan cur_time;

    public Text OneGiftCount;
    public Text OneCount;
    public Image OneIcon;
    public Button OneBtn;
    public Text OnePrice;
    public GameObject OneTypeStone;
    public GameObject OneTypeMoney;
    public Text OneOldPrice;
    public GameObject OneOldTypeStone;
    public GameObject OneOldTypeMoney;

    public GameObject NoAD1;
    public GameObject OneZhao;

    public Text TwoGiftCount;
    public Text TwoCount;
    public Image TwoIcon;
    public Button TwoBtn;
    public Text TwoPrice;
    public GameObject TwoTypeStone;
    public GameObject TwoTypeMoney;
    public Text TwoOldPrice;
    public GameObject TwoOldTypeStone;
    public GameObject TwoOldTypeMoney;

    public GameObject NoAD2;
    public GameObject TwoZhao;

    /// <summary>
    /// Records which side, 1 or 2, started an external payment through GamePay. It is only written
    /// in this class, never read here.
    /// </summary>
    public int BuyNo;

    public void ShowDiscount()
    {
        // Called again on each roll-over, so the old bundles' listeners go first.
        OneBtn.onClick.RemoveAllListeners();
        TwoBtn.onClick.RemoveAllListeners();
        PromotionInfo theone = Res.PromotionInfos[CryptoPrefs.GetInt("cat1_discount_one", 0)];
        OneGiftCount.text = "-" + theone.Gift;
        OneCount.text = theone.Number.ToString();
        OneIcon.sprite = Resources.Load<Sprite>("Props/prop_" + theone.ItemId);
        OnePrice.text = theone.USAMoney.ToString();
        OneOldPrice.text = theone.USAOriginal.ToString();
        // USAType 1 means the price is in stone. The button pays in-game only while the bundle is
        // not yet flagged bought, then shows the bought overlay through SyncBuy.
        if (theone.USAType == 1)
        {
            OneTypeStone.gameObject.SetActive(true);
            OneTypeMoney.gameObject.SetActive(false);
            OneOldTypeStone.gameObject.SetActive(true);
            OneOldTypeMoney.gameObject.SetActive(false);
            NoAD1.gameObject.SetActive(false);
            OneBtn.onClick.AddListener(delegate ()
            {
                if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 0)
                {
                    PayDis((int)theone.USAMoney, theone.ItemId, theone.Number, 1);
                    SyncBuy();
                    GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
                }
            });
        }
        else
        {
            OneTypeStone.gameObject.SetActive(false);
            OneTypeMoney.gameObject.SetActive(true);
            OneOldTypeStone.gameObject.SetActive(false);
            OneOldTypeMoney.gameObject.SetActive(true);
            NoAD1.gameObject.SetActive(true);
            OneBtn.onClick.AddListener(delegate ()
            {
                BuyNo = 1;
                GamePay.GetInstance().PayGuoNei(7);
                GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            });
        }

        PromotionInfo thenext = Res.PromotionInfos[CryptoPrefs.GetInt("cat1_discount_two", 0)];
        TwoGiftCount.text = "-" + thenext.Gift;
        TwoCount.text = thenext.Number.ToString();
        TwoIcon.sprite = Resources.Load<Sprite>("Props/prop_" + thenext.ItemId);
        TwoPrice.text = thenext.USAMoney.ToString();
        TwoOldPrice.text = thenext.USAOriginal.ToString();
        if (thenext.USAType == 1)
        {
            TwoTypeStone.gameObject.SetActive(true);
            TwoTypeMoney.gameObject.SetActive(false);
            TwoOldTypeStone.gameObject.SetActive(true);
            TwoOldTypeMoney.gameObject.SetActive(false);
            NoAD2.gameObject.SetActive(false);
            TwoBtn.onClick.AddListener(delegate ()
            {
                if (CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 0)
                {
                    PayDis((int)thenext.USAMoney, thenext.ItemId, thenext.Number, 2);
                    SyncBuy();
                    GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
                }
            });
        }
        else
        {
            TwoTypeStone.gameObject.SetActive(false);
            TwoTypeMoney.gameObject.SetActive(true);
            TwoOldTypeStone.gameObject.SetActive(false);
            TwoOldTypeMoney.gameObject.SetActive(true);
            NoAD2.gameObject.SetActive(true);
            TwoBtn.onClick.AddListener(delegate ()
            {
                BuyNo = 2;
                GamePay.GetInstance().PayGuoNei(7);
                GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
            });
        }

        SyncBuy();

        SyncTime();
    }

    /// <summary>
    /// Each bundle's overlay follows its bought flag: 0 hides it, and any other value shows it.
    /// </summary>
    public void SyncBuy()
    {
        if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 0)
        {
            OneZhao.gameObject.SetActive(false);
        }
        else
        {
            OneZhao.gameObject.SetActive(true);
        }

        if (CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 0)
        {
            TwoZhao.gameObject.SetActive(false);
        }
        else
        {
            TwoZhao.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Expects a GameRoot on this same GameObject for stamp conversion and restDiscount. Does
    /// nothing when no start stamp is saved.
    /// </summary>
    public void SyncTime()
    {
        try
        {
            if (CryptoPrefs.HasKey("cat1_discount_time"))
            {
                DateTime curtime = DateTime.Now;
                // Time left is the first bundle's Time field, in hours, minus the time since the
                // saved stamp. The second bundle's Time is not consulted.
                TimeSpan curtimer = curtime - GetComponent<GameRoot>().StampToDateTime(CryptoPrefs.GetInt("cat1_discount_time", 0).ToString());
                TimeSpan quicktimer = new TimeSpan(0, Res.PromotionInfos[CryptoPrefs.GetInt("cat1_discount_one", 0)].Time, 0, 0);
                cur_time = quicktimer - curtimer;
                if (cur_time.TotalSeconds < 0)
                {
                    // Each pass adds a day to the remaining time and moves the stamp a day later,
                    // until time left is zero or more. Example: Time 24 and a stamp 30 hours old
                    // give -6 hours. One pass makes it 18 hours and moves the stamp forward a day,
                    // then restDiscount runs once.
                    while (cur_time.TotalSeconds < 0)
                    {
                        cur_time += new TimeSpan(0, 24, 0, 0);
                        DateTime afterday = GetComponent<GameRoot>().StampToDateTime(CryptoPrefs.GetInt("cat1_discount_time", 0).ToString()).AddDays(1);
                        CryptoPrefs.SetInt("cat1_discount_time", GetComponent<GameRoot>().DateTimeToStamp(afterday));
                    }
                    GetComponent<GameRoot>().restDiscount();
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Ticks only while time remains. discounttime starts at 0, so the first frame subtracts a
    /// second and draws at once; after that, one second is taken off per second of frame time.
    /// </summary>
    private void Update()
    {
        if (cur_time.TotalSeconds > 0)
        {
            if (discounttime > 0)
            {
                discounttime -= UnityEngine.Time.deltaTime;
            }
            else
            {
                cur_time -= new TimeSpan(0, 0, 0, 1);
                discounttime = 1;
                // Days fold into hours with no zero padding, so 1 day 2 hours 5 minutes 9 seconds
                // shows as 26:5:9.
                Time.text = cur_time.Hours + cur_time.Days * 24 + ":" + cur_time.Minutes + ":" + cur_time.Seconds;
            }
        }
    }

    /// <summary>
    /// Hides the panel, asks GamePay for ad 2, and plays sound 11 through an AudioController on
    /// this GameObject.
    /// </summary>
    public void CloseDiscount()
    {
        DiscountUI.gameObject.SetActive(false);
        GamePay.GetInstance().ShowInAD(2);
        gameObject.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
    }

    private void PayDis(int price, int itemid, int count, int payid)
    {
        // Without enough stone, the player is sent to the stone shop and the panel closes with
        // nothing flagged.
        if (CryptoPrefs.GetInt("cat1_coin_money", 0) < price)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
            CloseDiscount();
            return;
        }
        CryptoPrefs.SetInt("cat1_coin_money", (CryptoPrefs.GetInt("cat1_coin_money", 0) - price));
        GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
        // payid picks which bundle's bought flag is set; any other value sets neither.
        if (payid == 1)
            CryptoPrefs.SetInt("cat1_discount_onepay", 1);
        else if (payid == 2)
            CryptoPrefs.SetInt("cat1_discount_twopay", 1);
        GameObject.Find("GameData").GetComponent<GameRoot>().GotProps(itemid, count);
        // Display refresh by item id: 1 refreshes coins, 3 to 49 refreshes food, and 51 and up
        // refreshes toys. Ids 2 and 50 get no extra refresh.
        if (itemid == 1)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
        }
        else if (2 < itemid && itemid < 50)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncFoodItems();
        }
        else if (itemid > 50)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncToyCount();
        }
        GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
    }
}
