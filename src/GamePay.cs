/*
 * Connects the game to the Android activity that hosts it, for ads, rewarded video, sharing,
 * rating, purchases, redemption codes and screenshots. Start stores the singleton and runs
 * InitAndroid, which caches the current activity; request methods forward calls to that activity
 * only on Android. Results come back through the public methods with string parameters. They pass
 * those results to GameRoot and other components looked up on the "GameData" object. The persisted
 * flag "Game_AD" is set by most purchase branches of paycallback, and once it is nonzero most ad
 * requests are suppressed.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 支付界面。返回游戏界面，观看视频接口，获取截屏截图功能等
/// </summary>
public class GamePay : MonoBehaviour
{
    /// <summary>
    /// Signature of the static updateAdUI event: no arguments and no return value.
    /// </summary>
    public delegate void _FuncWithNoArgs();
    /// <summary>
    /// Assigned only in Start, so GetInstance returns null until this component's Start has run.
    /// </summary>
    private static GamePay _instance;

    /// <summary>
    /// Stays null off Android, and also stays null if the lookup in InitAndroid throws. Every call
    /// through it is guarded by a platform check, except inside CheckPayResult, which uses its own
    /// local.
    /// </summary>
    private AndroidJavaObject activity; // 用来保存安卓中的上下文对象

    /// <summary>
    /// Static, so subscribers stay attached across instances. It is raised through updateUI at the
    /// end of every successful paycallback.
    /// </summary>
    public static event _FuncWithNoArgs updateAdUI;

    public void updateUI()
    {
        // Raising an event with no subscribers would throw a NullReferenceException, so it is only
        // invoked when at least one handler is attached.
        if (updateAdUI != null)
        {
            updateAdUI();
        }
    }

    public static GamePay GetInstance()
    {
        return _instance;
    }

    // Use this for initialization
    void Start()
    {
        // Set before InitAndroid so that code reached from initialization already finds the
        // instance.
        _instance = this;
        InitAndroid();

    }
    // Update is called once per frame
    void Update()
    {

    }

    private void InitAndroid()
    {
        //判断当前手机平台是不是安卓平台
        if (Application.platform == RuntimePlatform.Android)
        {
            // Any exception from the Java lookup is caught and ignored, leaving activity as it was
            // (null on first run).
            try
            {
                // 创建AndroidJavaClass的实例来存储UnityPlayer引用      
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // 使用AndroidJavaClass的实例contextClass作用：调用它的静态变量activity     
                activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

                // Must follow the activity assignment, because GetPicturePath calls through
                // activity. The path arrives later through PicturePath.
                GetPicturePath();

            }
            catch (Exception)
            {
            }
        }
    }

    //返回游戏界面
    public void ReturnGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //回到游戏界面
            activity.Call("onBackPressed");
        }
    }

    /// <summary>
    /// 判断是否能播放视频
    /// </summary>
    public void IsHaveVideo(string videoid)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("IsHaveVideo", videoid);
        }
    }

    //是否能播放视频回调   返回1表示调用播放视频方法
    public void IsHaveVideoCallBack(string str)
    {
        // With no network the video fallback PlayVideoLess runs whatever str says. Otherwise "1"
        // plays, "2" does nothing, and any other value, including null, falls back to
        // PlayVideoLess.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().PlayVideoLess();
        }
        else
        {
            if (str == "1")
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().magicPlayVideo();
            }
            else if (str == "2")
            {
            }
            else
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().PlayVideoLess();
            }
        }

    }

    /// <summary>
    /// 播放视频
    /// </summary>
    public void PlayVideo()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("PlayVideo");
        }
    }

    //播放视频回调
    public void PlayVideoCallBack(string str)
    {
        // "0" grants 20 through PlayVideoSuspendGotItem, and "1" grants 10 through
        // PlayINADSuspendGotItem, each after a one-second delay. Any other string grants nothing.
        if (str == "0")
        {
            Invoke("PlayVideoSuspendGotItem", 1f);
        }
        else if (str == "1")
        {
            Invoke("PlayINADSuspendGotItem", 1f);
        }
    }

    /// <summary>
    /// 播放视频
    /// </summary>
    public void PlayVideoSuspend()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("playRewardVideo");
        }
    }

    //播放视频回调
    public void PlayVideoSuspendCallback(string str)
    {
        // The argument is ignored. Every call schedules the 20-unit reward one second later.
        Invoke("PlayVideoSuspendGotItem", 1f);
    }

    private void PlayINADSuspendGotItem()
    {
        // MonoBehaviour.Invoke finds this private method by its name string, so renaming it breaks
        // the PlayVideoCallBack "1" path.
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(10, 0);
    }

    private void PlayVideoSuspendGotItem()
    {
        // Reached by name from both PlayVideoCallBack("0") and PlayVideoSuspendCallback. The first
        // argument is the amount shown and granted.
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(20, 0);
    }

    /// <summary>
    /// 分享
    /// </summary>
    public void Share()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("share");
        }
    }

    //分享回调
    public void ShareCallBack(string str)
    {
        // The share reward is given only while the "cat1_share_reward" key is absent. ShareGotItem
        // creates the key, so later shares give nothing.
        if (CryptoPrefs.HasKey("cat1_share_reward") == false)
        {
            Invoke("ShareGotItem", 1f);
        }
    }

    private void ShareGotItem()
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(150, 0);
        // The key is written only after the reward, one second after the callback. Until then
        // HasKey is still false.
        CryptoPrefs.SetInt("cat1_share_reward", 1);
    }

    /// <summary>
    /// 跳转菜单界面Dialog广告
    /// </summary>
    public void MyShowDialog()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The interstitial is shown only while "Game_AD" is 0 (the default when unset).
            // Purchases in paycallback set it to 1.
            if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
            {   
                //String 参数1代表跳转菜单界面Dialog广告  参数2代表休息界面Dialog广告
                activity.Call("ShowAdInterstitial", "1");
            }
        }
    }

    /// <summary>
    /// 跳转菜单界面toast广告
    /// </summary>
    public void MyShowToast()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
            {
                activity.Call("ShowBannerAD");
            }
        }
    }

    /// <summary>
    /// 隐藏toast广告
    /// </summary>
    public void HideBannerAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("CloseBannerAD");
        }
    }

    /// <summary>
    /// 展示内嵌广告
    /// </summary>
    /// <param name="Adid">广告ID(0:bannerad 1:homead 2:mainad 3:pad 4:successad 5:faildad 6:inad 7:video)</param>
    public void ShowInAD(int Adid)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Once "Game_AD" is nonzero, only ids 6 and 7 are blocked. Ids 0–5 are still
            // forwarded. For example, ShowInAD(0) after a purchase still calls ShowBannerAD.
            if (CryptoPrefs.GetInt("Game_AD", 0) != 0)
            {
                if (Adid == 6 || Adid == 7)
                {
                    return;
                }
            }
            // Maps each id 0–7 to one Java method. Any other id, such as 8 or -1, does nothing.
            switch (Adid)
            {
                case 0:
                    activity.Call("ShowBannerAD");
                    break;
                case 1:
                    activity.Call("ShowADHome");
                    break;
                case 2:
                    activity.Call("ShowADMain");
                    break;
                case 3:
                    activity.Call("ShowADPause");
                    break;
                case 4:
                    activity.Call("ShowADSuccess");
                    break;
                case 5:
                    activity.Call("ShowADFailed");
                    break;
                case 6:
                    activity.Call("ShowINAD");
                    break;
                case 7:
                    activity.Call("PlayVideo");
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 调用五星好评
    /// </summary>
    public void RateGame()
    {
        // Asks for a rating only until "cat1_rate_reward" exists. RateCallBack creates that key,
        // so the request stops after the first rewarded rating.
        if (CryptoPrefs.HasKey("cat1_rate_reward") == false && Application.platform == RuntimePlatform.Android)
        {   
            activity.Call("comment");
        }

    }

    //首次调用五星好评回调
    public void RateCallBack()
    {
        // Grants 100, closes the rate prompt, marks the reward as claimed and refreshes the gift
        // and rate display.
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(100, 0);

        GameObject.Find("GameData").GetComponent<GameRoot>().CloseRate();
        CryptoPrefs.SetInt("cat1_rate_reward", 1);
        GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
        // This flag goes to PlayerPrefs, while the reward flag above goes to CryptoPrefs, so the
        // two are stored separately.
        PlayerPrefs.SetInt("5star", 1);
    }

    public void GetADOne()
    {
    }

    /// <summary>
    /// 展示通关游戏激励广告
    /// </summary>
    public void GetADTwo()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
            {
                // Both Java calls run back to back in this order whenever ads are enabled.
                activity.Call("showSuccessAdBegin");
                activity.Call("showSuccessAdEnd");
            }
        }
    }

    /// <summary>
    /// 请求显示开始游戏激励广告
    /// </summary>
    public void IsNativeLoaded()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // When ads are enabled the Android side is asked, and the answer arrives in
            // IsNativeCallBack. When they are disabled, the no-native layout is applied at once
            // without a Java call.
            if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
            {
                activity.Call("IsNativeShow");
            }
            else
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().GameReturn.GetComponent<ReturnTTScript>().NONativePosition();
            }
        }
    }

    /// <summary>
    /// 请求显示激励广告回调
    /// </summary>
    public void IsNativeCallBack(string str)
    {
        try
        {
            // Only the exact string "true" counts as loaded. Anything else, including "True",
            // applies the no-native layout.
            if (str == "true")
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().GameReturn.GetComponent<ReturnTTScript>().SetNativePosition();
                // ShowNativeAD checks "Game_AD" again, so the layout may change even when no ad is
                // then shown.
                ShowNativeAD();
            }
            else
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().GameReturn.GetComponent<ReturnTTScript>().NONativePosition();
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// 显示开始游戏激励广告
    /// </summary>
    public void ShowNativeAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
            {
                activity.Call("showNativeAd");
            }

        }
    }

    /// <summary>
    /// 隐藏开始游戏激励广告
    /// </summary>
    public void HideNativeAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("hideNativeAd");
        }
    }

    /// <summary>
    /// 更多游戏
    /// </summary>
    public void MoreGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("More");
        }
    }

    /// <summary>
    /// 展示offer
    /// </summary>
    public void ShowOffer()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("showOffer");
        }
    }

    public void CheckPayResult()
    {
        // Resolves the current activity on each call into a local that shadows the field, with no
        // platform check.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("CheckPayResult");
    }

    //展示offer回调
    public void OfferCallback(string str)
    {
        try
        {
            // An empty string is skipped. A null string passes this test, and
            // Convert.ToInt32(null) returns 0, so nothing is granted.
            if (str != string.Empty)
            {
                // "25" gives 25 and shows a 25-unit gold box. "0" or "-5" give nothing.
                // Non-numeric text throws a FormatException, which is rethrown.
                int integral = Convert.ToInt32(str);

                if (integral > 0)
                {
                    GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(integral, 0);
                }
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// 在国外用谷歌支付
    /// </summary>
    /// <param name="payid">切换计费点编号</param>
    public void PayGoogle(string payid)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // payid is passed through unchanged, in the same pipe-separated form that PayGuoNei
            // builds.
            activity.Call("PayGoogle",payid);
        }
    }



    /// <summary>
    /// 在国内用IAP支付
    /// 参数1：商品ID
    /// </summary>
    public void PayGuoNei(int shopid)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, a purchase is refused with ShowCannotPay when the "pay_estimate" switch
            // is false.
            if (GameRoot.GetSwitch("pay_estimate") == false)
            {
                GameRoot.ShowCannotPay();
                return;
            }
        }
        else
        {
            // Off Android no payment takes place, and the purchase is granted at once. For
            // example, PayGuoNei(3) becomes paycallback("IAP_3").
            paycallback("IAP_" + shopid);
            return;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // Builds "UnlockKey|Name|IapName|Money|Id" from the shop table entry. Ids 7–12 below
            // use fixed strings in the same five-field order, and ids above 12 send nothing.
            if (shopid < 7)
            {
                activity.Call("PayGoogle", Res.ShopMoneyInfos[shopid].UnlockKey + "|" + Res.ShopMoneyInfos[shopid].Name + "|" + Res.ShopMoneyInfos[shopid].IapName + "|" + Res.ShopMoneyInfos[shopid].Money + "|" + Res.ShopMoneyInfos[shopid].Id);
            }
            else if (shopid == 7)
            {
                activity.Call("PayGoogle", "IAP_7|限时促销|Get 220 Gems|6|7");
            }
            else if (shopid == 8)
            {
                activity.Call("PayGoogle", "IAP_8|特价礼包|Get 150 Gems|12|8");
            }
            else if (shopid == 9)
            {
                activity.Call("PayGoogle", "IAP_9|首充礼包|Get 400 Gems|10|9");
            }
            else if (shopid == 10)
            {
                activity.Call("PayGoogle", "IAP_10|服装包|Costume Pack|12|10");
            }
            else if (shopid == 11)
            {
                activity.Call("PayGoogle", "IAP_11|玩具包|Toy Pack|12|11");
            }
            else if (shopid == 12)
            {
                activity.Call("PayGoogle", "IAP_12|食品包|Food Pack|12|12");

            }
        }
    }

    /// <summary>
    /// 发送兑换码
    /// </summary>
    /// <param name="sendcode">String for redemption Code</param>
    public void SendRedemptionCode(string sendcode)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("RedemptionCode", sendcode);
        }
    }

    //兑换码失败的回调
    public void GetRedemptionCodeFail(string msg)
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().SendRedemptionCodeFail(msg);
    }

    /// <summary>
    /// 获取截屏保存路径
    /// </summary>
    public void GetPicturePath()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("GetCapturePathe");
        }
    }

    //获取截屏保存图片路径的回调
    public void PicturePath(string str)
    {
        GameObject.Find("GameData").GetComponent<PhotoShare>().PicturePath = str;
    }

    /// <summary>
    /// 通知系统同步照片进相册
    /// </summary>
    /// <param name="path">保存的路径</param>
    public void SyncPhoto(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("flushCameraEnviroment", path);
        }
    }

    //同步照片通知系统回调
    public void SyncPhotoCallback()
    {
        GameObject.Find("GameData").GetComponent<GameRoot>().SavedPhotoHint();
    }

    /// <summary>
    /// 支付回调函数
    /// </summary>
    /// <param name="str">IAP_xx表示支付成功，failed表示支付失败</param>
    public void paycallback(string str)
    {
        try
        {
            //获取价格选项
            string[] payid = str.Split('_');
            // "IAP_9".Split('_') gives ["IAP","9"], so shopid is 9. A string with no underscore
            // leaves only one element, so this index throws, and the exception is rethrown below.
            int shopid = Convert.ToInt32(payid[1]);
            // Ids 20 and 13 grant rewards without setting "Game_AD". Every other branch, including
            // the fallback, sets it to 1, which turns off the ads gated above.
            if (shopid == 20)
            {
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + 10);
                
            }
            else if (shopid == 13)
            {
                GameObject.Find("GameData").GetComponent<GameRoot>().ShowGotGoldBox(288, 0);
            }
            else if (shopid == 9)
            {
                // The first-purchase pack adds 400 to "cat1_coin_money" and records
                // "cat1_fristcharge_gift" so the offer can be closed and hidden.
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + 400);
                //记录用户已经购买过礼包
                CryptoPrefs.SetInt("cat1_fristcharge_gift", 1);
                GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
                GameObject.Find("GameData").GetComponent<GameRoot>().CloseFristCharge();
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else if (shopid == 10)
            {
                CryptoPrefs.SetInt("cat1_colth_2_8", 1);
                CryptoPrefs.SetInt("cat1_colth_4_8", 1);
                CryptoPrefs.SetInt("cat1_colth_1_8", 1);
                CryptoPrefs.SetInt("cat1_colth_3_8", 1);
                CryptoPrefs.SetInt("cat1_colth_5_8", 1);
                CryptoPrefs.SetInt("cat1_overflow_gift", 1);
                GameObject.Find("GameData").GetComponent<GameRoot>().CloseOverflowGift();
                GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
                GameObject.Find("GameData").GetComponent<GameRoot>().AddNewClothSync();
                GameObject.Find("Canvas").transform.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else if (shopid == 12)
            {
                CryptoPrefs.SetInt("cat1_items_51", CryptoPrefs.GetInt("cat1_items_51", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_53", CryptoPrefs.GetInt("cat1_items_53", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_55", CryptoPrefs.GetInt("cat1_items_55", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_57", CryptoPrefs.GetInt("cat1_items_57", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_58", CryptoPrefs.GetInt("cat1_items_58", 0) + 10);
                GameObject.Find("GameData").GetComponent<GameRoot>().CloseOverflowGift2();
                GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else if (shopid == 11)
            {
                CryptoPrefs.SetInt("cat1_items_12", CryptoPrefs.GetInt("cat1_items_12", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_21", CryptoPrefs.GetInt("cat1_items_21", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_24", CryptoPrefs.GetInt("cat1_items_24", 0) + 10);
                CryptoPrefs.SetInt("cat1_items_30", CryptoPrefs.GetInt("cat1_items_30", 0) + 10);
                GameObject.Find("GameData").GetComponent<GameRoot>().CloseOverflowGift1();
                GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else if (shopid == 8)
            {
                CryptoPrefs.SetInt("cat1_special_gift", 1);
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + 150);
                CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0) + 1000);
                CryptoPrefs.SetInt("cat1_items_11", CryptoPrefs.GetInt("cat1_items_11", 0) + 5);
                GameObject.Find("Canvas").transform.Find("SpecialOffer/SpecialOffer").GetComponent<SpecialOfferScript>().CloseSpecialOff();
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else if (shopid == 7)
            {
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + Res.PromotionInfos[2].Number);
                // Which discount flag is recorded depends on Discount.BuyNo: 1 sets the one-pay
                // flag, 2 sets the two-pay flag, and any other value records neither. SyncBuy runs
                // in every case.
                if (GameObject.Find("GameData").GetComponent<Discount>().BuyNo == 1)
                {
                    CryptoPrefs.SetInt("cat1_discount_onepay", 1);
                }
                else if (GameObject.Find("GameData").GetComponent<Discount>().BuyNo == 2)
                {
                    CryptoPrefs.SetInt("cat1_discount_twopay", 1);
                }
                else
                {

                }
                GameObject.Find("GameData").GetComponent<Discount>().SyncBuy();
                GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else if (shopid == 6)
            {
                CryptoPrefs.SetInt("Game_AD", 1);
            }
            else
            {
                // Covers ids 0–5 and any id not handled above. The amount comes from the shop
                // table entry at that index, for example IAP_2 adds Res.ShopMoneyInfos[2].Stone.
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) + Res.ShopMoneyInfos[shopid].Stone);
                CryptoPrefs.SetInt("Game_AD", 1);
            }

            // Runs after every branch: finishes the purchase UI, refreshes coins, food and toy
            // counts, then notifies updateAdUI subscribers and queries the remove-ads state.
            GameObject.Find("GameData").GetComponent<GameRoot>().GotItFinish();
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncFoodItems();
            GameObject.Find("GameData").GetComponent<GameRoot>().SyncToyCount();
            // Written for every handled id, including 20 and 13, which leave "Game_AD" untouched.
            PlayerPrefs.SetInt("removead", 1);
            updateUI();
            TestDelADState();
        }
        catch (Exception)
        {
            // Rethrows the original exception unchanged, so an unhandled purchase string reaches
            // the caller.
            throw;
        }
    }

    //除去广告按钮文本设置
    public void TestDelADState()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("DelADState");
        }
    }

    public void TestDelADStateCallBack(string deladcallback)
    {
        // Only the exact string "true" shows DelADTittle. Any other value hides it.
        if (deladcallback == "true")
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().DelADTittle.gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().DelADTittle.gameObject.SetActive(false);
        }
    }

    public void CheckPayState()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("CheckCanPay");
        }
    }

    public void CheckPayStateCallBack(string callback)
    {
        // Stores the Android answer in GameRoot.CheckCanPay. Any value other than the exact string
        // "true" stores false.
        if (callback == "true")
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().CheckCanPay = true;
        }
        else
        {
            GameObject.Find("GameData").GetComponent<GameRoot>().CheckCanPay = false;
        }
    }

    private void loginedmessgae(string str)
    {
    }


    /// <summary>
    /// 游戏全部退出
    /// </summary>
    public void appquit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            activity.Call("OnQuit");
        }
    }

    /// <summary>
    /// 切换场景
    /// </summary>
    public void Zeus_Quit()
    {
        // Opens GameRoot's small return dialog and does not change the scene here.
        GameObject.Find("GameData").GetComponent<GameRoot>().ShowLittleGameReturn();
    }

    public void ShowLoading()
    {
    }

    public void HideLoading()
    {
    }

    public void AfterOnlinePay()
    {
    }
}
