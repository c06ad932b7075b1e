/*
 * Builds and runs the game's main scene controller. On Awake it finds every UI panel, room and
 * status widget by hierarchy path and caches them in fields and fixed-size arrays. It then wires
 * the five cat-status buttons, loads the saved cat stats, level, experience and reward timer
 * through CryptoPrefs, and runs setup steps in a fixed order before placing the camera and cat in
 * the living room. Room changes go through SelectRoom, which only one room at a time survives,
 * while roomid and the CatController's CatStateAnima decide whether a room change may run at all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public partial class GameRoot : MonoBehaviour
{
    public bool IsChinese;

    public GameObject MainGameObject;
    public GameObject DelADTittle;

    private Transform UIRoot;

    private Transform MainGame;
    private GameObject _GameData;
    private Camera MainCamera;
    private GameObject Player;
    private Image head_exp;
    private Image head_effect;
    public GameObject wc_water_uv;
    public TextAsset ConfigAsset;

    /// <summary>
    /// Holds 13 panels, filled by index in Awake: 0 main UI, 1 toolbar, 2 jigsaw, 3 timed reward, 4
    /// magic cat, 5 task, 6 setting, 7 shop, 8 photo, 9 fitting room, 10 furniture, 11 sign reward,
    /// 12 little game; ManagerUI receives these indices, for example 0 and 11.
    /// </summary>
    private GameObject[] UI_Interface = new GameObject[13];
    /// <summary>
    /// Index 0 holds the plays toolbar and index 1 the foods toolbar, which is the reverse of the
    /// order they are looked up in.
    /// </summary>
    private GameObject[] ToolBars = new GameObject[2];
    /// <summary>
    /// Room indices used by SelectRoom: 0 living, 1 eat, 2 sleep, 3 bath, 4 play; roomid stores the
    /// same numbering.
    /// </summary>
    private GameObject[] Rooms = new GameObject[5];
    private GameObject[] ShopsType = new GameObject[5];
    /// <summary>
    /// Three bands of five: 0–4 are the clickable status icons, 5–9 their "2" child images and
    /// 10–14 their backgrounds, each band in the order play, eat, sleep, bathe, shit.
    /// </summary>
    private Image[] CatStates = new Image[15];
    /// <summary>
    /// Ordered play, eat, shit, bathe, sleep, which differs from the CatStates order, so the sleep
    /// button passes 4 and the shit button passes 2 to ShowSelectState.
    /// </summary>
    private GameObject[] Select_State = new GameObject[5];

    public GameObject magic_shade;
    public GameObject got_magic_btn;
    public Image magic_close;

    private readonly List<FoodInfo> item_foods = new List<FoodInfo>();
    private readonly List<ItemInfo> item_toys = new List<ItemInfo>();
    private readonly List<ItemInfo> item_sleeps = new List<ItemInfo>();
    private readonly List<ItemInfo> item_magic_rewards = new List<ItemInfo>();
    private readonly List<GameObject> magic_rewards = new List<GameObject>();
    private Text play_text;
    private Text eat_text;
    private Text bathe_text;
    private Text shit_text;
    private Text sleep_text;

    private Text cat_lv_text;
    private Transform tools_loop;

    private int cur_state;
    private float del_play;
    private float del_eat;
    private float del_bathe;
    private float del_shit;
    private float del_sleep;

    private float changeintime = 1f;
    private int cat_level;
    private int cat_exp;

    private Text gold_text;
    private Text money_text;
    private Text shop_gold_text;
    private Text shop_money_text;

    private int magic_coin;

    private readonly List<SignRewardInfo> sign_rewards = new List<SignRewardInfo>();

    public int roomid;

    private bool IsGetSign;

    private DateTime timereward;
    private float timetasks;

    /// <summary>
    /// Time left on the four-hour reward countdown, computed in Awake from the stored reward stamp.
    /// </summary>
    private TimeSpan cur_timereward;
    private bool timereward_canget;

    private readonly List<TaskInfo> task_teams = new List<TaskInfo>();
    public List<GameObject> cur_tasks = new List<GameObject>();

    public List<String> Got_Prop_Buffer = new List<String>();
    private int ismusic;
    private int issound;

    private OpenLivingDoor openlivingdoor;

    public int FoodOfPen;

    private int cat_want_state;

    private float del_play_time;

    private float del_eat_time;
    private float del_bathe_time;
    private float del_shit_time;
    private float del_sleep_time;
    private float del_reward_time;
    private float del_offline_time;

    /// <summary>
    /// old_value, now_value and changevaluetype hold one pending stat change recorded by
    /// value_change; changevaluetype 0 means nothing is pending.
    /// </summary>
    private int old_value;
    private int now_value;
    private int changevaluetype;

    /// <summary>
    /// Height given to four full-screen backgrounds in Awake; their width stays fixed at 1920.
    /// </summary>
    private float lashenheight;

    public int oldstate;

    private bool SignAD;
    private int StepAD;

    private GameObject GuidesUI;
    private GameObject FingerGuide;
    private GameObject GuidePoint;

    private int GuideStep;

    public int FinishTaskShow;
    private int FinishSpecialGiftShow;

    private bool IsGotItemFinish;

    private GameObject GotItGameObject;
    public bool IsBannerAD;
    private bool LevelUpAnima;


    public GameObject _GameMusic;
    public bool CheckCanPay;
    private bool FristGoToEatingRoom;
    private bool FristGoToWCRoom;
    private bool FristGoToSleepRoom;
    private bool FristGoToPlayRoom;

    private int stateid;
    private int cat_play_value;
    private int cat_eat_value;
    private int cat_sleep_value;
    private int cat_bathe_value;
    private int cat_shit_value;
    private float idle_time;
    private float idle_ad_time;
    private bool show_play_text;
    private bool show_eat_text;
    private bool show_sleep_text;
    private bool show_bathe_text;
    private bool show_shit_text;
    private bool tooltra;
    public bool isfromplayroom;
    public int TakedTaskId;
    private bool FristGoToShop;
    private int ShopFoodPage;
    private GameObject ClothesGift;
    private int ShopToyPage;
    public int PaoPaoCount;
    public int PaoPaoHead;
    private int UnLockType;
    private int UnLockMoney;
    private int UnLockId;
    private bool fristGameReturn;
    public GameObject GameReturn;
    private bool RateInThis;
    private int GotGoldCount;
    private int GotGoldPlayCount;
    private bool IsFristHint;
    public GameObject TextHintPerfab;
    private int playvideoid;
    private bool FristShowPlayVideo;
    private float SuspendTime;
    private int SuspendId;
    private int DisappearId;
    private int SuspendFinish;
    private bool SuspendIcon1;
    private bool SuspendIcon2;
    private DateTime onPauseTime;
    private bool IsOnLoading;
    private Animator cat_beng;
    private bool FristCatBeng;
    private Animator cat_qiuqian;
    private Animator cat_slider;

    private void Awake()
    {
        float scale = Screen.width / Screen.height;
        lashenheight = 980f * scale / 1f;

        // Transform.Find and GameObject.Find return null for a missing path, so any renamed object
        // in the scene makes the following GetComponent or gameObject access throw and stops
        // Awake.
        UIRoot = GameObject.Find("Canvas").transform;
        _GameData = GameObject.Find("GameData");

        cat_lv_text = UIRoot.Find("MainUI/head/lv").GetComponent<Text>();
        MainGame = GameObject.Find("MainGame").transform;

        MainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        openlivingdoor = GameObject.Find("GameData").GetComponent<OpenLivingDoor>();

        gold_text = UIRoot.Find("MainUI/gold/Text").GetComponent<Text>();
        money_text = UIRoot.Find("MainUI/money/Text").GetComponent<Text>();

        shop_gold_text = UIRoot.Find("Shopping/GoldTittle/Text").GetComponent<Text>();
        shop_money_text = UIRoot.Find("Shopping/MoneyTittle/Text").GetComponent<Text>();

        // ReadItem runs before any panel is looked up, so the item lists it fills are ready when
        // the later sync calls in the try block use them.
        ReadItem();

        UI_Interface[0] = UIRoot.Find("MainUI").gameObject;
        UI_Interface[1] = UIRoot.Find("toolbar").gameObject;
        UI_Interface[2] = UIRoot.Find("Jigsaw").gameObject;
        UI_Interface[3] = UIRoot.Find("TimeReward").gameObject;
        UI_Interface[4] = UIRoot.Find("MagicCat").gameObject;
        magic_shade = UIRoot.Find("MagicCat/Shade").gameObject;
        got_magic_btn = UIRoot.Find("MagicCat/Btn").gameObject;
        magic_close = UIRoot.Find("MagicCat/Close").GetComponent<Image>();

        UI_Interface[5] = UIRoot.Find("Task").gameObject;
        UI_Interface[6] = UIRoot.Find("Setting").gameObject;
        UI_Interface[7] = UIRoot.Find("Shopping").gameObject;
        UI_Interface[8] = UIRoot.Find("Photo").gameObject;
        UI_Interface[9] = UIRoot.Find("Fitting Room").gameObject;
        UI_Interface[10] = UIRoot.Find("Furnitures").gameObject;
        UI_Interface[11] = UIRoot.Find("SignReward").gameObject;
        UI_Interface[12] = UIRoot.Find("LittleGame").gameObject;

        ToolBars[1] = UIRoot.Find("toolbar/foods").gameObject;
        ToolBars[0] = UIRoot.Find("toolbar/plays").gameObject;

        Rooms[0] = MainGame.Find("AllGameObject/living_room").gameObject;
        Rooms[1] = MainGame.Find("AllGameObject/eat_room").gameObject;
        Rooms[2] = MainGame.Find("AllGameObject/sleep_room").gameObject;
        Rooms[3] = MainGame.Find("AllGameObject/bath_room").gameObject;
        Rooms[4] = MainGame.Find("AllGameObject/play_room").gameObject;

        Select_State[0] = UIRoot.Find("MainUI/play/select").gameObject;
        Select_State[1] = UIRoot.Find("MainUI/eat/select").gameObject;
        Select_State[2] = UIRoot.Find("MainUI/shit/select").gameObject;
        Select_State[3] = UIRoot.Find("MainUI/bathe/select").gameObject;
        Select_State[4] = UIRoot.Find("MainUI/sleep/select").gameObject;

        play_text = UIRoot.Find("MainUI/play/value").GetComponent<Text>();
        eat_text = UIRoot.Find("MainUI/eat/value").GetComponent<Text>();
        shit_text = UIRoot.Find("MainUI/shit/value").GetComponent<Text>();
        bathe_text = UIRoot.Find("MainUI/bathe/value").GetComponent<Text>();
        sleep_text = UIRoot.Find("MainUI/sleep/value").GetComponent<Text>();

        CatStates[0] = UIRoot.Find("MainUI/play").GetComponent<Image>();
        CatStates[1] = UIRoot.Find("MainUI/eat").GetComponent<Image>();
        CatStates[2] = UIRoot.Find("MainUI/sleep").GetComponent<Image>();
        CatStates[3] = UIRoot.Find("MainUI/bathe").GetComponent<Image>();
        CatStates[4] = UIRoot.Find("MainUI/shit").GetComponent<Image>();

        CatStates[5] = UIRoot.Find("MainUI/play/play2").GetComponent<Image>();
        CatStates[6] = UIRoot.Find("MainUI/eat/eat2").GetComponent<Image>();
        CatStates[7] = UIRoot.Find("MainUI/sleep/sleep2").GetComponent<Image>();
        CatStates[8] = UIRoot.Find("MainUI/bathe/bathe2").GetComponent<Image>();
        CatStates[9] = UIRoot.Find("MainUI/shit/shit2").GetComponent<Image>();

        CatStates[10] = UIRoot.Find("MainUI/play/bg").GetComponent<Image>();
        CatStates[11] = UIRoot.Find("MainUI/eat/bg").GetComponent<Image>();
        CatStates[12] = UIRoot.Find("MainUI/sleep/bg").GetComponent<Image>();
        CatStates[13] = UIRoot.Find("MainUI/bathe/bg").GetComponent<Image>();
        CatStates[14] = UIRoot.Find("MainUI/shit/bg").GetComponent<Image>();


        ShopsType[0] = UIRoot.Find("Shopping/Food").gameObject;
        ShopsType[1] = UIRoot.Find("Shopping/Gold").gameObject;
        ShopsType[2] = UIRoot.Find("Shopping/Money").gameObject;
        ShopsType[3] = UIRoot.Find("Shopping/Toy").gameObject;
        ShopsType[4] = UIRoot.Find("Shopping/NewAdd").gameObject;

        head_exp = UIRoot.Find("MainUI/head/exp").GetComponent<Image>();
        head_effect = UIRoot.Find("MainUI/head/effect").GetComponent<Image>();

        GuidesUI = UIRoot.Find("Guides").gameObject;
        FingerGuide = UIRoot.Find("Guides/Finger").gameObject;
        GuidePoint = UIRoot.Find("Guides/Point").gameObject;
        GotItGameObject = UIRoot.Find("GotShow").gameObject;
        // testLangu runs after every lookup above is cached and before the button listeners are
        // attached.
        testLangu();

        // Each status button acts only while CatStateAnima is 0, so taps during a cat animation
        // are ignored. A tap moves to the matching room, highlights the selector, sets a show flag
        // and schedules the matching WaitClose method four seconds later.
        CatStates[0].gameObject.GetComponent<Button>().onClick.AddListener(delegate
                                                                           {
                                                                               if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                                                                               {
                                                                                   GoToLivingRoom();
                                                                                   ShowSelectState(0);
                                                                                   GetStepAD();
                                                                                   show_play_text = true;
                                                                                   // Invoke finds the method by its string name on this
                                                                                   // component, so renaming WaitClosePlay without
                                                                                   // changing this string leaves the call silently
                                                                                   // unmatched.
                                                                                   Invoke("WaitClosePlay", 4f);
                                                                                   _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f);
                                                                               }
                                                                           });

        CatStates[1].gameObject.GetComponent<Button>().onClick.AddListener(delegate
                                                                           {
                                                                               if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                                                                               {
                                                                                   GoToEatingRoom();
                                                                                   ShowSelectState(1);
                                                                                   GetStepAD();
                                                                                   show_eat_text = true;
                                                                                   _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f);
                                                                                   Invoke("WaitCloseEat", 4f);
                                                                               }
                                                                           });

        CatStates[2].gameObject.GetComponent<Button>().onClick.AddListener(delegate
                                                                           {
                                                                               if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                                                                               {
                                                                                   GoToSleepRoom();
                                                                                   // Sleep is CatStates index 2 but Select_State index
                                                                                   // 4, so 4 is passed here.
                                                                                   ShowSelectState(4);
                                                                                   GetStepAD();
                                                                                   _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f);
                                                                                   show_sleep_text = true;
                                                                                   Invoke("WaitCloseSleep", 4f);
                                                                               }
                                                                           });

        CatStates[3].gameObject.GetComponent<Button>().onClick.AddListener(delegate
                                                                           {
                                                                               if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                                                                               {
                                                                                   GoToWcRoom();
                                                                                   ShowSelectState(3);
                                                                                   GetStepAD();
                                                                                   _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f);
                                                                                   show_bathe_text = true;
                                                                                   Invoke("WaitCloseBathe", 4f);
                                                                               }
                                                                           });

        // Both the bathe and the shit buttons go to the WC room; only this one can move the cat
        // itself there.
        CatStates[4].gameObject.GetComponent<Button>().onClick.AddListener(delegate
                                                                           {
                                                                               if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
                                                                               {
                                                                                   GoToWcRoom();
                                                                                   ShowSelectState(2);
                                                                                   _GameData.GetComponent<AudioController>().PlayGameSound(70, 5f);
                                                                                   // The cat is moved to the WC only when the shit stat
                                                                                   // is below 20; at 20 or above only the room and
                                                                                   // highlight change. GetStepAD runs after this check,
                                                                                   // unlike the other buttons where it follows
                                                                                   // ShowSelectState directly.
                                                                                   if (Cat_Shit_Value < 20)
                                                                                   {
                                                                                       _GameData.GetComponent<CatController>().PutCatToWC();
                                                                                   }
                                                                                   GetStepAD();
                                                                                   show_shit_text = true;
                                                                                   Invoke("WaitCloseShit", 4f);
                                                                               }
                                                                           });

        try
        {
            // cur_state is set to 1 before state_change runs, so that call starts from state 1.
            cur_state = 1;
            state_change();
            cat_play_value = CryptoPrefs.GetInt("cat1_state_play", 0);
            cat_eat_value = CryptoPrefs.GetInt("cat1_state_eat", 0);
            cat_shit_value = CryptoPrefs.GetInt("cat1_state_shit", 0);
            cat_bathe_value = CryptoPrefs.GetInt("cat1_state_bathe", 0);
            cat_sleep_value = CryptoPrefs.GetInt("cat1_state_sleep", 0);

            // The first arguments 5–9 follow the CatStates 5–9 order (play, eat, sleep, bathe,
            // shit), so each loaded value is paired with its own status image band.
            set_state_value(5, cat_play_value, false);
            set_state_value(6, cat_eat_value, false);
            set_state_value(7, cat_sleep_value, false);
            set_state_value(8, cat_bathe_value, false);
            set_state_value(9, cat_shit_value, false);

            // Assigning each property its own current value invokes its setter once with the
            // loaded value.
            Cat_Play_Value = Cat_Play_Value;
            Cat_Bathe_Value = Cat_Bathe_Value;
            Cat_Eat_Value = Cat_Eat_Value;
            Cat_Shit_Value = Cat_Shit_Value;
            Cat_Sleep_Value = Cat_Sleep_Value;

            cat_level = CryptoPrefs.GetInt("cat1_property_level", 0);
            cat_lv_text.text = cat_level.ToString();
            cat_exp = CryptoPrefs.GetInt("cat1_property_exp", 0);
            Cat_Exp_Value = cat_exp;
            // When no reward stamp has been saved, timereward keeps its default DateTime value.
            if (CryptoPrefs.HasKey("cat1_rewards_time"))
            {
                timereward = StampToDateTime(CryptoPrefs.GetInt("cat1_rewards_time", 0).ToString());
            }
            else
            {
                timereward_canget = true;
            }

            // 14400 seconds is four hours, so the remaining time is four hours minus the time
            // elapsed since the stamp; for example, a stamp 3 hours old leaves 1 hour, and a stamp
            // 5 hours old gives minus 1 hour. With the default timereward the elapsed span is very
            // large and the result is far below zero.
            cur_timereward = new TimeSpan(0, 0, 14400) - (DateTime.Now - timereward);
            timereward_canget = false;
            ShowAllBar();
            // Offline stat decay is applied only once the tutorial step counter is above 20, with
            // del_offline_time set to 60 before offline_delstate runs.
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
            {
                del_offline_time = 60f;
                offline_delstate();
            }
            refresh_task();

            online_task();
            Setting();
            ManagerUI(0);
            // StartSignReward on the SignReward component runs before SyncSignRewards, so the sync
            // reads the state that call has just set up.
            _GameData.GetComponent<SignReward>().StartSignReward();
            SyncSignRewards();
            Start_Magic();
            SyncToyItems();
            // The cat model is chosen before its clothes are put on, and both happen before
            // GoToGameScence places the cat in the living room.
            _GameData.GetComponent<CatController>().SelectCatShow();
            _GameData.GetComponent<CatController>().PutOnCloth();
            GoToGameScence();
            Invoke("WaitCloseState", 4f);
            Input.multiTouchEnabled = false;


            // These four backgrounds are resized to 1920 by lashenheight after all panels are set
            // up.
            UIRoot.Find("MagicCat/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            UIRoot.Find("Jigsaw/Jigsaw_bg").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            UIRoot.Find("LittleGame/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            UIRoot.Find("Photo/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
            // testGuide runs after GoToGameScence, so the tutorial visibility it sets is the last
            // change applied to the main UI in Awake.
            testGuide();
            SyncCoins();
            SuspendOn();
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Switches the main UI between tutorial and normal mode using the stored tutorial step, and
    /// always finishes with TestPaySuccess in either branch.
    /// </summary>
    private void testGuide()
    {
        // Steps below 18 count as the tutorial; at exactly 18 this method already treats the
        // tutorial as done, while GoToGameScence shows the sign panel only above 18.
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) < 18)
        {
            GuidesUI.gameObject.SetActive(true);
            // At step 0 all five status buttons (CatStates 0–4) are hidden, so none of their
            // listeners can be tapped yet.
            if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 0)
            {
                CatStates[0].gameObject.SetActive(false);
                CatStates[1].gameObject.SetActive(false);
                CatStates[2].gameObject.SetActive(false);
                CatStates[3].gameObject.SetActive(false);
                CatStates[4].gameObject.SetActive(false);
            }

            MainGame.Find("AllGameObject/living_room/keting/game_machines/effect").gameObject.SetActive(false);
            UIRoot.Find("MainUI/Code").gameObject.SetActive(false);
            UIRoot.Find("MainUI/Rate").gameObject.SetActive(false);
        }
        else
        {
            UIRoot.Find("MainUI/Code").gameObject.SetActive(true);
            // The Rate button shows only while the plain PlayerPrefs key "5star" is 0, and then
            // only if GetSwitch("showMarket") returns true; any other stored value hides it.
            if (UnityEngine.PlayerPrefs.GetInt("5star", 0) == 0)
            {
                UIRoot.Find("MainUI/Rate").gameObject.SetActive(GetSwitch("showMarket"));
            }
            else
            {
                UIRoot.Find("MainUI/Rate").gameObject.SetActive(false);
            }
            GuidesUI.gameObject.SetActive(false);
            UIRoot.Find("livingroom/setting/effect").gameObject.SetActive(true);
            MainGame.Find("AllGameObject/living_room/keting/game_machines/effect").gameObject.SetActive(true);
            SyncTaskPoint();
            SyncMagicPoint();

            ChangeCatSkin();
            DiscountOn();
            GiftRateShow();
        }
        TestPaySuccess();
    }

    /// <summary>
    /// On Android only, gets the current Unity player activity through the JNI bridge and calls
    /// three Java methods on it by name; on other platforms it does nothing.
    /// </summary>
    private void TestPaySuccess()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass AJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            AndroidJavaObject AJO = AJC.GetStatic<AndroidJavaObject>("currentActivity");
            AJO.Call("PaySuccess");
            AJO.Call("DelADState");
            AJO.Call("CheckCanPay");
        }
    }

    /// <summary>
    /// Records one stat change only when the new value is positive, the type is nonzero and no
    /// change is pending; for example, value_change(30, 45, 2) with changevaluetype 0 stores 30, 45
    /// and 2, and a following value_change(45, 60, 3) is ignored until changevaluetype returns to
    /// 0.
    /// </summary>
    public void value_change(int old, int now, int type)
    {
        if (now > 0 && type != 0 && changevaluetype == 0)
        {
            changevaluetype = type;
            old_value = old;
            now_value = now;
        }
    }

    /// <summary>
    /// Reads both stored coin totals again on each call and writes them to the main UI, the shop
    /// header and the magic cat panel, so every label shows the same saved amounts.
    /// </summary>
    public void SyncCoins()
    {
        gold_text.text = CryptoPrefs.GetInt("cat1_coin_golds", 0).ToString();
        money_text.text = CryptoPrefs.GetInt("cat1_coin_money", 0).ToString();
        shop_gold_text.text = CryptoPrefs.GetInt("cat1_coin_golds", 0).ToString();
        shop_money_text.text = CryptoPrefs.GetInt("cat1_coin_money", 0).ToString();

        UIRoot.Find("MagicCat/gold/Text").GetComponent<Text>().text = CryptoPrefs.GetInt("cat1_coin_golds", 0).ToString();
    }

    /// <summary>
    /// Turns on only the selector whose index equals selectid and turns off the rest; an id outside
    /// 0–4, such as -1, turns all five off.
    /// </summary>
    public void ShowSelectState(int selectid)
    {
        for (var i = 0; i < 5; i++)
        {
            if (i == selectid)
            {
                Select_State[i].gameObject.SetActive(true);
            }
            else
            {
                Select_State[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every room, then shows the chosen one; an index outside 0–4 throws only after all
    /// rooms are hidden, which leaves the scene empty.
    /// </summary>
    private void SelectRoom(int room)
    {
        for (var i = 0; i < Rooms.Length; i++)
        {
            Rooms[i].gameObject.SetActive(false);
        }
        Rooms[room].gameObject.SetActive(true);
        // Only the eat room (1) shows the toolbar, refreshes its food items first and then moves
        // it to its fixed position; every other room hides the toolbar.
        if (room == 1)
        {
            UI_Interface[1].gameObject.SetActive(true);
            SyncFoodItems();
            UI_Interface[1].transform.localPosition = new Vector3(1374, -350, 0);
        }
        else
        {
            UI_Interface[1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike GoToLivingRoom, this skips the animation and roomid checks, so it always resets the
    /// camera, room, music and cat position, which is why Awake uses it for the first placement.
    /// </summary>
    public void GoToGameScence()
    {
        SelectRoom(0);
        MainCamera.transform.localPosition = new Vector3(0.2f, 2.5f, -10f);
        MainCamera.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
        MainCamera.fieldOfView = 16.5f;
        roomid = 0;
        UIRoot.Find("livingroom").gameObject.SetActive(true);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().bathecat.SetActive(false);
        SelectToolBar(roomid);
        ShowSelectState(0);

        _GameData.GetComponent<AudioController>().PlayMusic(0);
        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(-0.018f, 0f, 0.063f), new Vector3(0, 180, 0),new Vector3(2.3f,2.3f,2.3f));
        // The sign reward panel opens only when the tutorial step is above 18 and IsGetSign is
        // set.
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 18)
        {
            if (IsGetSign)
            {
                ManagerUI(11);
            }
        }
        // The gift flag is cleared right after OpenDiscount, so the discount opens once per time
        // the flag is set to 1.
        if (CryptoPrefs.GetInt("cat1_minigame_showgift", 0) == 1)
        {
            OpenDiscount();
            CryptoPrefs.SetInt("cat1_minigame_showgift", 0);
        }
    }

    /// <summary>
    /// Returns at once if the cat is animating or roomid is already 0, so calling it while in the
    /// living room changes nothing.
    /// </summary>
    public void GoToLivingRoom()
    {
            if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
            {
                return;
            }
        if (roomid == 0)
        {
            return;
        }
        SelectRoom(0);
        UIRoot.Find("livingroom").gameObject.SetActive(true);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        MainCamera.transform.localPosition = new Vector3(0.2f, 2.5f, -10f);
        MainCamera.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
        MainCamera.fieldOfView = 16.5f;
        roomid = 0;
        SelectToolBar(roomid);
        // The door is reset only on the way back from another room, because entering through
        // GoToGameScence never reaches this line.
        openlivingdoor.RestDoor();
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().bathecat.SetActive(false);

        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(-0.018f, 0f, 0.063f), new Vector3(0, 180, 0),new Vector3(2.3f,2.3f,2.3f));
        UIRoot.Find("playroom").gameObject.SetActive(false);
        UIRoot.Find("toolbar").gameObject.SetActive(false);
        UIRoot.Find("MainUI").gameObject.SetActive(true);
        // The TV animator restarts from its Idle state on each return to the living room.
        Animator tvanima = MainGame.transform.Find("AllGameObject/living_room/keting/tv_keting").GetComponent<Animator>();
        tvanima.Play("Idle");
    }

    /// <summary>
    /// Returns to the living room after play, but only while CatStateAnima is 0. If roomid is
    /// already 0, GoToLivingRoom changes nothing, yet the sound, music, state reset and camera hide
    /// below still run.
    /// </summary>
    public void PlayEndToLive()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
        {
            return;
        }
        GoToLivingRoom();
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5f);
        _GameData.GetComponent<AudioController>().PlayMusic(0);

        // Resets both animation flags to 0 after the room change, so the next status button tap
        // passes its CatStateAnima check.
        happyplayend();
        MainGame.Find("AllGameObject/CarCamera").gameObject.SetActive(false);
        // The toast is shown only on the first call while IsBannerAD is false; after that the flag
        // stays true.
        if (!IsBannerAD)
        {
            GamePay.GetInstance().MyShowToast();
            IsBannerAD = true;
        }
    }

    private void happyplayend()
    {
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }
}
