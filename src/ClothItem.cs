/*
 * Drives one clothing slot in the fitting room. ShowItem reads the piece's saved ownership and the
 * player's level from CryptoPrefs, picks which overlay to show and records a state code. GetCloth
 * acts on that code when the slot is used: 0 locked by level, 1 buyable with gold or stone, 2
 * owned, 3 worn. Ownership is saved under cat1_colth_{Type}_{id}, and the worn piece per type
 * under cat1_clothon_{Type} as id-1, with -1 for nothing worn. A purchase calls ShowItem again so
 * the overlays and the code follow the new saved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothItem : MonoBehaviour {

    public Image Icon;

    public GameObject State_Select;
    public GameObject State_Locked;
    public GameObject State_Gold;
    public GameObject State_Stone;

    public Text Locked_Text;
    public Text Gold_Text;
    public Text Stone_Text;

    /// <summary>
    /// Cat model that GetCloth dresses. It is resolved once in Awake, so the MainGame object with
    /// its Fit/FitCat child must exist when this item wakes.
    /// </summary>
    private GameObject Cat_Fit;

    private int id;
    /// <summary>
    /// Set only by ShowItem: 0 locked, 1 buyable, 2 owned, 3 worn. A BuyType outside 0 to 2 on an
    /// unlocked, unowned piece leaves the previous value in place.
    /// </summary>
    private int state;
    private int type;

    private ClothesInfo cur_cloth;

    private void Awake()
    {
        Cat_Fit = GameObject.Find("MainGame").transform.Find("Fit/FitCat").gameObject;
    }

    /// <summary>
    /// Must run before GetCloth, which reads cur_cloth, id, type and state from here. cid is the
    /// item number used both in the save keys and in the sprite names.
    /// </summary>
    public void ShowItem(ClothesInfo cloth_clone,int cid)
    {
        cur_cloth = cloth_clone;
        id = cid;
        type = cloth_clone.Type;
        // All overlays start hidden so that a re-render after a purchase does not leave the old
        // price showing.
        State_Select.gameObject.SetActive(false);
        State_Locked.gameObject.SetActive(false);
        State_Gold.gameObject.SetActive(false);
        State_Stone.gameObject.SetActive(false);

        // The ownership flag is 0 for not owned and 1 for owned. Pieces with BuyType 0 become
        // owned, with no payment, as soon as the level allows.
        if(CryptoPrefs.HasKey("cat1_colth_"+cloth_clone.Type+"_"+cid))
        {
            if(CryptoPrefs.GetInt("cat1_colth_"+cloth_clone.Type+"_"+cid,0) == 0)
            {
                if(CryptoPrefs.GetInt("cat1_property_level",0) < cloth_clone.UnLocked)
                {
                    State_Locked.gameObject.SetActive(true);
                    Locked_Text.text = "LV." + cloth_clone.UnLocked;
                    state = 0;
                }
                else
                {
                    if(cloth_clone.BuyType == 0)
                    {
                        CryptoPrefs.SetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 1);
                        state = 2;
                    }
                    else if (cloth_clone.BuyType == 1)
                    {
                        state = 1;
                        State_Gold.gameObject.SetActive(true);
                        Gold_Text.text = cloth_clone.Gold.ToString();
                    }
                    else if (cloth_clone.BuyType == 2)
                    {
                        state = 1;
                        State_Stone.gameObject.SetActive(true);
                        Stone_Text.text = cloth_clone.Coin.ToString();
                    }
                }
            }
            else
            {
                state = 2;
            }
        }
        else
        {
            // First time this piece is seen: the flag is created as not owned, then the same level
            // and price checks run as in the branch above.
            CryptoPrefs.SetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 0);
            if (CryptoPrefs.GetInt("cat1_property_level", 0) < cloth_clone.UnLocked)
            {
                State_Locked.gameObject.SetActive(true);
                Locked_Text.text = "LV." + cloth_clone.UnLocked;
                state = 0;
            }
            else
            {
                if (cloth_clone.BuyType == 0)
                {
                    CryptoPrefs.SetInt("cat1_colth_" + cloth_clone.Type + "_" + cid, 1);
                    state = 2;
                }
                else if (cloth_clone.BuyType == 1)
                {
                    state = 1;
                    State_Gold.gameObject.SetActive(true);
                    Gold_Text.text = cloth_clone.Gold.ToString();
                }
                else if (cloth_clone.BuyType == 2)
                {
                    state = 1;
                    State_Stone.gameObject.SetActive(true);
                    Stone_Text.text = cloth_clone.Coin.ToString();
                }
            }
        }

        // The worn check runs last and replaces any earlier code with 3. The slot value defaults
        // to 0 when nothing is saved, so item 1 of each type reads as worn until a value is
        // stored.
        switch (cloth_clone.Type)
        {
            case 1:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Skirt/Skirt_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_1", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 2:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Hat/Hat_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_2", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 3:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Necklace/Necklace_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_3", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 4:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Glasses/Glasses_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_4", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            case 5:
                Icon.sprite = Resources.Load<Sprite>("FitRoom/UI/Shoes/Shoes_" + cid);
                if (CryptoPrefs.GetInt("cat1_clothon_5", 0) == cid - 1)
                {
                    State_Select.gameObject.SetActive(true);
                    state = 3;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Acts on the state that ShowItem last set: unlock by level purchase, buy, wear, or take off.
    /// </summary>
    public void GetCloth()
    {
        switch (state)
        {
            case 0:
                int pricelock = 0;
                if (cur_cloth.BuyType == 1)
                {
                    // The unlock price grows with the level gap. UnLocked 10, level 5 and Gold 300
                    // give dis = (10+1-5)/2 = 3 and a price of 3 + 300/10 = 33. Integer division
                    // drops the remainders.
                    int dis = (cur_cloth.UnLocked + 1 - CryptoPrefs.GetInt("cat1_property_level", 0)) / 2;
                    pricelock = dis + (cur_cloth.Gold/10);
                }else
                {
                    // Non-gold pieces add the full Coin price instead of a tenth, so the same
                    // level gap with Coin 20 gives 3 + 20 = 23.
                    int dis = (cur_cloth.UnLocked + 1 - CryptoPrefs.GetInt("cat1_property_level", 0)) / 2;
                    pricelock = dis + cur_cloth.Coin;
                }
                GameObject.Find("GameData").GetComponent<GameRoot>().BuyUnLockGoods(pricelock, id, cur_cloth.Type);
                break;
            case 1:
                if (cur_cloth.BuyType == 1)
                {
                    // Gold purchase: deduct the price, mark the piece owned and refresh the coin
                    // display. ShowItem then runs again, so the state moves to 2, or to 3 if this
                    // piece is the worn one.
                    if (CryptoPrefs.GetInt("cat1_coin_golds", 0) >= cur_cloth.Gold)
                    {
                        CryptoPrefs.SetInt("cat1_coin_golds", (CryptoPrefs.GetInt("cat1_coin_golds", 0) - cur_cloth.Gold));
                        CryptoPrefs.SetInt("cat1_colth_" + cur_cloth.Type + "_" + id, 1);
                        GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
                        ShowItem(cur_cloth, id);
                    }
                    else
                    {
                        // Once both discount bundles are flagged bought, the shortage goes to
                        // GameRoot.GoldLess. Otherwise the Discount panel opens with sound 10.
                        if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 1
                            && CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 1)
                        {
                            GameObject.Find("GameData").GetComponent<GameRoot>().GoldLess();
                            return;
                        }
                        GameObject.Find("Canvas").transform.Find("Discount").gameObject.SetActive(true);
                        GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(10, 5f, false);
                    }
                }else if(cur_cloth.BuyType == 2)
                {
                    // The stone purchase follows the gold path, using cat1_coin_money and the Coin
                    // price.
                    if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= cur_cloth.Coin)
                    {
                        CryptoPrefs.SetInt("cat1_coin_money", (CryptoPrefs.GetInt("cat1_coin_money", 0) - cur_cloth.Coin));
                        CryptoPrefs.SetInt("cat1_colth_" + cur_cloth.Type + "_" + id, 1);
                        GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
                        ShowItem(cur_cloth, id);
                    }
                    else
                    {
                        if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 1
                            && CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 1)
                        {
                            GameObject.Find("GameData").GetComponent<GameRoot>().StoneLess();
                            return;
                        }
                        GameObject.Find("Canvas").transform.Find("Discount").gameObject.SetActive(true);
                        GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(10, 5f, false);
                    }
                }
                break;
            case 2:
                // Equip: the cat model receives the zero-based index id-1. The same index is saved
                // as the worn piece for this type, so ShowItem marks it selected later.
                switch (type)
                {
                    case 1:
                        Cat_Fit.GetComponent<playball>().ShirtsCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_1", (id - 1));
                        break;
                    case 2:
                        Cat_Fit.GetComponent<playball>().HatsCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_2", (id - 1));
                        break;
                    case 3:
                        Cat_Fit.GetComponent<playball>().NecklacesCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_3", (id - 1));
                        break;
                    case 4:
                        Cat_Fit.GetComponent<playball>().GlassesCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_4", (id - 1));
                        break;
                    case 5:
                        Cat_Fit.GetComponent<playball>().ShoesCtr(id - 1);
                        CryptoPrefs.SetInt("cat1_clothon_5", (id - 1));
                        break;
                    default:
                        break;
                }
                GameObject.Find("Canvas").transform.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
                break;
            case 3:
                // Take off: index 20 goes to the model and -1 is saved. In ShowItem's worn check,
                // -1 matches no item with a cid of 1 or above.
                switch (type)
                {
                    case 1:
                        Cat_Fit.GetComponent<playball>().ShirtsCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_1", -1);
                        break;
                    case 2:
                        Cat_Fit.GetComponent<playball>().HatsCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_2", -1);
                        break;
                    case 3:
                        Cat_Fit.GetComponent<playball>().NecklacesCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_3", -1);
                        break;
                    case 4:
                        Cat_Fit.GetComponent<playball>().GlassesCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_4", -1);
                        break;
                    case 5:
                        Cat_Fit.GetComponent<playball>().ShoesCtr(20);
                        CryptoPrefs.SetInt("cat1_clothon_5", -1);
                        break;
                    default:
                        break;
                }
                GameObject.Find("Canvas").transform.Find("Fitting Room").GetComponent<FittingRoom>().SyncCloth();
                break;
            default:
                break;
        }
    }
}
