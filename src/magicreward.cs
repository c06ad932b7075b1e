/*
 * Runs one magic reward card. ShowMagicReward fills it with an item sprite and a count read from
 * CryptoPrefs and plays its CreateReward animation. Clicking the card spends one magic use, or 100
 * gold when none are left, picks a random slot 0 to 2 and reports it to GameRoot through
 * ShowEatherMagic. Update then moves the card towards x 0, y -25 and turns it to 90 degrees about
 * Y before open_magic_reward adds the prize to Got_Prop_Buffer. ShowMagicRewardNoGet instead shows
 * another slot's prize on this card, may slide it sideways and turns it two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class magicreward : MonoBehaviour
{
    GameRoot UI_GameRoot;
    RewardInfo reward;

    public Image Icon;

    public GameObject Effect;

    public Text Reward_Count;

    public Animator Anima;

    public GameObject IconTT;
    public Image ItemIcon;

    public GameObject OpenBg;

    /// <summary>
    /// Count for slot animaid, shown as text such as X3 by ShowMagicReward.
    /// </summary>
    private int rewardcount = 0;

    /// <summary>
    /// Slot 0, 1 or 2 picked in Open_Magic; it selects which cat1_magic_reward keys are read when
    /// the card opens.
    /// </summary>
    private int select_reward = 0;

    GameObject _GameData;

    void Awake()
    {
        UI_GameRoot = GameObject.Find("GameData").GetComponent<GameRoot>();
        _GameData = GameObject.Find("GameData");
        this.GetComponent<Button>().onClick.AddListener(Open_Magic);
    }

    AnimatorStateInfo stateinfo;
    /// <summary>
    /// Animation id from ShowMagicReward; the sideways slide in ShowMagicRewardNoGet happens only
    /// when it is 1.
    /// </summary>
    int turnoverid;

    bool isopenreward = false;
    bool isshowreward = false;
    /// <summary>
    /// Once true, Update does nothing more, so each card opens at most once.
    /// </summary>
    bool isgetreward = false;

    /// <summary>
    /// 0 means no slide is pending; otherwise it holds the target x, -540 or 540.
    /// </summary>
    int move_to_x = 0;

    void Update()
    {
        if (!isgetreward)
        {
            if (isopenreward)
            {
                // Moves at most 40 units per frame and lands on the target exactly, so the x check
                // ends the move and the turn begins. RotateTowards turns at most 4 degrees per
                // frame, so 0 to 90 degrees takes 23 frames.
                if (transform.localPosition.x != 0f)
                {
                    Vector3 temprosition = new Vector3(0f, -25f, 0f);
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, temprosition, 20f * 2f);
                }
                else
                {
                    Quaternion temp = Quaternion.Euler(0f, 90f, 0f);
                    transform.localRotation = Quaternion.RotateTowards(transform.localRotation, temp, 4f);
                    if (transform.localRotation == temp)
                    {
                        isgetreward = true;
                        open_magic_reward();
                    }
                }
            }

            if (isshowreward)
            {
                Quaternion temp = Quaternion.Euler(0f, 90f, 0f);
                transform.localRotation = Quaternion.RotateTowards(transform.localRotation, temp, 4f);
                if (transform.localRotation == temp)
                {
                    isgetreward = true;
                    open_other_reward();
                }
            }

            // A nonzero move_to_x slides the card at 40 per frame and is reset to 0 when x
            // arrives.
            if (move_to_x != 0)
            {
                if (transform.localPosition.x != move_to_x)
                {
                    Vector3 temprosition = new Vector3(move_to_x, -25f, 0f);
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, temprosition, 20f * 2f);
                }
                else
                {
                    move_to_x = 0;
                }
            }
        }
    }

    public void ShowMagicReward(RewardInfo cur_reward, int animaid)
    {
        reward = cur_reward;
        turnoverid = animaid;
        // Keys and states are built from animaid; for example, animaid 2 reads
        // cat1_magic_reward2_count and plays the state CreateReward 2.
        rewardcount = CryptoPrefs.GetInt("cat1_magic_reward" + animaid + "_count", 0);
        Anima.Play("CreateReward " + animaid);
        // IconTT is shown only when no magic uses remain.
        if (CryptoPrefs.GetInt("cat1_magic_count", 0) <= 0)
        {
            IconTT.gameObject.SetActive(true);
        }
        else
        {
            IconTT.gameObject.SetActive(false);
        }
        // IconTT's text child follows GameRoot's IsChinese flag: TT when it is true, TT_e
        // otherwise.
        if (UI_GameRoot.IsChinese)
        {
            IconTT.transform.Find("TT").gameObject.SetActive(true);
            IconTT.transform.Find("TT_e").gameObject.SetActive(false);
        }
        else
        {
            IconTT.transform.Find("TT").gameObject.SetActive(false);
            IconTT.transform.Find("TT_e").gameObject.SetActive(true);
        }
        ItemIcon.sprite = Resources.Load<Sprite>("Props/prop_" + reward.Itemid);
        Reward_Count.text = "X" + rewardcount;
        ItemIcon.SetNativeSize();
        OpenBg.gameObject.SetActive(true);
    }

    public void ShowRewardBG()
    {
        OpenBg.gameObject.SetActive(false);
    }

    void Show_Eather_Magic()
    {
        _GameData.GetComponent<GameRoot>().ShowEatherMagic(select_reward, turnoverid);
    }

    /// <summary>
    /// The prize index comes from cat1_magic_reward{otherid} and indexes Res.RewardInfos. When
    /// turnoverid is 1, positionid 0 slides the card to -540 and 2 slides it to 540; any other
    /// position leaves it in place.
    /// </summary>
    public void ShowMagicRewardNoGet(int otherid, int positionid)
    {
        Anima.enabled = false;
        if (turnoverid == 1)
        {
            if (positionid == 0)
            {
                move_to_x = -540;
            }
            else if (positionid == 2)
            {
                move_to_x = 540;
            }
        }
        ItemIcon.sprite = Resources.Load<Sprite>("Props/prop_" + Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward" + otherid, 0)].Itemid);
        ItemIcon.SetNativeSize();
        Reward_Count.text = "X" + CryptoPrefs.GetInt("cat1_magic_reward" + otherid + "_count", 0);
        // The flip starts two seconds later, through GetIsShowReward called by name.
        Invoke("GetIsShowReward", 2f);
    }

    void GetIsShowReward()
    {
        isshowreward = true;
    }

    void Open_Magic()//开魔法猫创建奖励
    {
        // Free path: uses one magic count. Paid path: costs 100 gold, so 250 gold leaves 150. With
        // no magic left and under 100 gold, GameRoot.GoldLess is called and nothing else changes.
        if (CryptoPrefs.GetInt("cat1_magic_count", 0) > 0)
        {
            GameObject.Find("Canvas").transform.Find("MagicCat/CountText").gameObject.SetActive(false);
            select_reward = Random.Range(0, 3);
            // isopenreward starts Update's move-and-turn; Anima is disabled so its animation no
            // longer drives the card's transform while Update moves it.
            isopenreward = true;
            Anima.enabled = false;
            CryptoPrefs.SetInt("cat1_magic_count", CryptoPrefs.GetInt("cat1_magic_count", 0) - 1);
            UI_GameRoot.SyncCoins();
            UI_GameRoot.SyncMagicPoint();
            Show_Eather_Magic();
            UI_GameRoot.magic_shade.gameObject.SetActive(true);
        }
        else
        {
            if (CryptoPrefs.GetInt("cat1_coin_golds", 0) >= 100)
            {
                GameObject.Find("Canvas").transform.Find("MagicCat/CountText").gameObject.SetActive(false);
                select_reward = Random.Range(0, 3);
                isopenreward = true;
                Anima.enabled = false;
                CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0) - 100);
                UI_GameRoot.SyncCoins();
                UI_GameRoot.SyncMagicPoint();
                Show_Eather_Magic();
                UI_GameRoot.magic_shade.gameObject.SetActive(true);
            }
            else
            {
                UI_GameRoot.GoldLess();
            }
        }
    }

    /// <summary>
    /// Reveal for a card reached through ShowMagicRewardNoGet: it shows OpenBg but adds nothing to
    /// Got_Prop_Buffer.
    /// </summary>
    void open_other_reward()
    {
        Anima.enabled = false;
        transform.rotation = new Quaternion(0, 0, 0, 0);
        OpenBg.gameObject.SetActive(true);
        IconTT.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs once the chosen card reaches 90 degrees. Got_Prop_Buffer is cleared and then given one
    /// entry in the form itemid&amp;count, so item 7 with count 3 gives 7&amp;3.
    /// </summary>
    void open_magic_reward()
    {
        Anima.enabled = false;
        transform.rotation = new Quaternion(0, 0, 0, 0);
        transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        OpenBg.gameObject.SetActive(true);
        UI_GameRoot.Got_Prop_Buffer.Clear();
        UI_GameRoot.magic_close.gameObject.SetActive(false);
        _GameData.GetComponent<AudioController>().PlayGameSound(13, 5f);
        IconTT.gameObject.SetActive(false);
        UI_GameRoot.Got_Prop_Buffer.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward" + select_reward, 0)].Itemid + "&" + CryptoPrefs.GetInt("cat1_magic_reward" + select_reward + "_count", 0));
        Reward_Count.text = "X" + CryptoPrefs.GetInt("cat1_magic_reward" + select_reward + "_count", 0);
        UI_GameRoot.magic_shade.gameObject.SetActive(true);
        UI_GameRoot.got_magic_btn.gameObject.SetActive(true);
        ItemIcon.sprite = Resources.Load<Sprite>("Props/prop_" + Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward" + select_reward, 0)].Itemid);
        ItemIcon.SetNativeSize();
        Effect.gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("MagicCat/OpenEffect").gameObject.SetActive(true);
        _GameData.GetComponent<AudioController>().PlayGameSound(34, 5f);
    }
}
