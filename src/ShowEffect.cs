/*
 * Runs the reward popup for a cat level-up (type 0) or a won mini-game (any other type).
 * ShowEffects fills the popup and stores the item id, count, mood gain and type. CloseEffect later
 * grants them through GameRoot.GotProps, applies the mood gain and syncs coins, so rewards are
 * paid only when the popup closes. GameRoot and CatController are read from this component's own
 * GameObject. Closing also moves the new-player step from 13 to 50.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShowEffect : MonoBehaviour
{
	public GameObject EffectsGameObject;
	public GameObject effect_levelup;
	public GameObject ellect_gotitem;
	public Image gotitem;
	/// <summary>
	/// Kept for CloseEffect, which calls SyncFoodItems only when this is not 0.
	/// </summary>
	private int effect_type;
	private int MoodCount;
	public Text catlevel;
	public Text rewardcount;
	public Text moodtext;

	public GameObject GoldEffect;
	public GameObject ItemEffect;

	public Transform effect1;
	public Transform effect2;
	public Transform effect3;
	public Transform effect4;
	public Transform effect5;
	public Transform effect6;
	public Transform effect7;
	public Transform effect8;

	public Image prop_one;
	public Image prop_team1;
	public Image prop_team2;
	public Text gold_count;

	public GameObject UnLock_Btn;
	public GameObject UnLock_Btn_e;

	public GameObject _GameData;

	private List<int> unlockitems = new List<int>();

	/// <summary>
	/// Item id and count stored by ShowEffects and granted by CloseEffect.
	/// </summary>
	private int curitemid;
	private int curcount;

	/// <summary>
	/// For type 0 the popup content comes from the saved property level. For other types it shows
	/// itemid, count and moodcount directly. Any banner flagged by IsBannerAD is hidden first.
	/// </summary>
	public void ShowEffects(int type, int itemid, int count, int moodcount = 0)
	{
		// A level-up popup still waiting for its timed close is closed now, so its reward is paid.
		if (IsInvoking("CloseEffect")) { CancelInvoke("CloseEffect"); CloseEffect(); }
		EffectsGameObject.SetActive (true);
        //弹出升级界面
        if (this.GetComponent<GameRoot>().IsBannerAD)
        {
            GamePay.GetInstance().HideBannerAD();
            this.GetComponent<GameRoot>().IsBannerAD = false;
        }

		curitemid = itemid;
		curcount = count;
		MoodCount = moodcount;
		effect_type = type;
		
		//先把特效放大
		if(this.GetComponent<GameRoot>().roomid == 0 || this.GetComponent<GameRoot>().roomid == 3)
		{
			//scale = 1
			seteffectscale(1.0f);
		}
		else
		{
			//scale = 1.5
			seteffectscale(1.5f);
		}

		// Level-up path: it clears the unlock list, shows the level and the gold reward for that
		// level, then collects the props whose UnLocked matches the level.
		if(type == 0)
		{
			unlockitems.Clear();
			
			GoldEffect.gameObject.SetActive(false);
			ItemEffect.gameObject.SetActive(true);
			
			prop_one.gameObject.SetActive(false);
			prop_team1.gameObject.SetActive(false);
			prop_team2.gameObject.SetActive(false);
			
			UnLock_Btn.gameObject.SetActive(true);
			UnLock_Btn_e.gameObject.SetActive(true);
			
			effect_levelup.gameObject.SetActive(true);
			ellect_gotitem.gameObject.SetActive(false);
			
			catlevel.text = CryptoPrefs.GetInt("cat1_property_level", 0).ToString();
			gold_count.text = "+" + Res.PropertyInfos[CryptoPrefs.GetInt("cat1_property_level", 0)].RewardCount;
			_GameData.GetComponent<AudioController>().PlayGameSound(13, 5.0f, false);
			
			// Res.UnLockedPropInfos is indexed from 1 to Count inclusive. For example, Count 3
			// visits entries 1, 2 and 3.
			for(int i = 1; i < Res.UnLockedPropInfos.Count + 1; i++)
			{
				//这个等级可以解锁东西
				if(Res.UnLockedPropInfos[i].UnLocked == CryptoPrefs.GetInt("cat1_property_level", 0))
				{
					unlockitems.Add(Res.UnLockedPropInfos[i].PropId);
				}
			}
			
			//可以解锁道具
			if(unlockitems.Count == 1)
			{
				prop_one.gameObject.SetActive(true);
				
				prop_one.sprite = (Sprite)Resources.Load("Props/prop_" + unlockitems[0], typeof(Sprite));
			}
			else if(unlockitems.Count == 2)
			{
				prop_team1.gameObject.SetActive(true);
				prop_team2.gameObject.SetActive(true);
				
				prop_team1.sprite = (Sprite)Resources.Load("Props/prop_" + unlockitems[0], typeof(Sprite));
				prop_team2.sprite = (Sprite)Resources.Load("Props/prop_" + unlockitems[1], typeof(Sprite));
			}
			else
			{
				// With zero or more than two unlocks, the unlock buttons are hidden and
				// CloseEffect runs after 4 seconds. With one or two, no timer is set here.
				UnLock_Btn.gameObject.SetActive(false);
				UnLock_Btn_e.gameObject.SetActive(false);
				Invoke("CloseEffect",4);
			}
		}
		else  //玩游戏胜利
		{
			// Item id 1 uses the gold artwork at 250 by 200 with the titles hidden. Any other id
			// shows the prop sprite at 350 by 350 with the titles on.
			if(itemid == 1)
			{
				GoldEffect.gameObject.SetActive(true);
				ItemEffect.gameObject.SetActive(false);
				gotitem.sprite = (Sprite)Resources.Load("shop/goods/gold_2", typeof(Sprite));
				gotitem.GetComponent<UnityEngine.RectTransform>().sizeDelta = new Vector2 (250, 200);
				GameObject.Find("Canvas").transform.Find("LevelUp/gotitem_bg/cn/tittle").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find("LevelUp/gotitem_bg/en/tittle_en").gameObject.SetActive(false);
			}
			else
			{
				GoldEffect.gameObject.SetActive(false);
				ItemEffect.gameObject.SetActive(true);
				gotitem.sprite = (Sprite)Resources.Load("Props/prop_" + itemid, typeof(Sprite));
				gotitem.GetComponent<UnityEngine.RectTransform>().sizeDelta = new Vector2 (350, 350);
				GameObject.Find("Canvas").transform.Find("LevelUp/gotitem_bg/cn/tittle").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find("LevelUp/gotitem_bg/en/tittle_en").gameObject.SetActive(true);
			}


			effect_levelup.gameObject.SetActive(false);
			ellect_gotitem.gameObject.SetActive(true);
			
			//获得道具
			_GameData.GetComponent<AudioController>().PlayGameSound(13, 5.0f, false);
			rewardcount.text = "x" + count;

			// The mood line only appears for a positive gain. Zero or negative clears the text.
			if(moodcount > 0)
			{
				if(this.GetComponent<GameRoot>().IsChinese)
				{
					moodtext.text = "心情值增加 " + moodcount + "  点";
				}
				else
				{
					moodtext.text = "Mood Index increased " + moodcount + " points.";
				}
			}
			else
			{
				moodtext.text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Applies one uniform scale to all eight effect transforms. ShowEffects uses 1.0 for rooms 0
	/// and 3 and 1.5 for every other room.
	/// </summary>
	private void seteffectscale(float curscale)
	{
		effect1.localScale = new Vector3 (curscale, curscale, curscale);
		effect2.localScale = new Vector3 (curscale, curscale, curscale);
		effect3.localScale = new Vector3 (curscale, curscale, curscale);
		effect4.localScale = new Vector3 (curscale, curscale, curscale);
		effect5.localScale = new Vector3 (curscale, curscale, curscale);
		effect6.localScale = new Vector3 (curscale, curscale, curscale);
		effect7.localScale = new Vector3 (curscale, curscale, curscale);
		effect8.localScale = new Vector3 (curscale, curscale, curscale);
	}

	/// <summary>
	/// Pays the reward stored by ShowEffects, so calling this twice grants it twice. The IsInvoking
	/// check in ShowEffects calls it once before a new popup replaces the stored values.
	/// </summary>
	public void CloseEffect()
	{
		//关闭特效的时候更新状态条
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
		EffectsGameObject.SetActive (false);
		//弹Banner
		if(!GameObject.Find("Canvas").transform.Find ("Rate").gameObject.activeSelf && this.GetComponent<GameRoot>().roomid != 4 && GameObject.Find("MainGame").transform.Find ("AllGameObject").gameObject.activeSelf && !this.GetComponent<GameRoot>().IsBannerAD)
		{
			// MyShowToast is called only when Rate is hidden, the room is not 4, AllGameObject is
			// active and IsBannerAD is false. The flag then blocks repeat calls.
			GamePay.GetInstance().MyShowToast();
			this.GetComponent<GameRoot>().IsBannerAD = true;
		}

		//游戏升级获得物品
		this.GetComponent<GameRoot>().GotProps(curitemid, curcount);

		//心情置
		if(MoodCount > 0)
		{
			// The mood gain is applied with value_change from the current Cat_Play_Value to that
			// value plus MoodCount. The jigsaw is then closed.
			this.GetComponent<GameRoot>().value_change(this.GetComponent<GameRoot>().Cat_Play_Value, this.GetComponent<GameRoot>().Cat_Play_Value + MoodCount, 1);
			_GameData.GetComponent<JigsawManager>().CloseJigsaw();
		}

		if(effect_type != 0)
		{
			this.GetComponent<GameRoot>().SyncFoodItems();
		}

		this.GetComponent<GameRoot>().SyncCoins();

		if(this.gameObject.GetComponent<CatController>().CatStateAnima == 11)
		{
			this.gameObject.GetComponent<CatController>().CloseTimeEffect();
		}

		//解锁转盘
		if(CryptoPrefs.GetInt("cat1_newplay_step", 0) == 13)
		{
			// Step 13 runs this block once, because the step is then set to 50. It also resets
			// five cat values to 50 and schedules WaitSignShow for 10 seconds later.
			this.gameObject.GetComponent<CatController>().CatStateAnima = 0;
			
			Invoke("WaitSignShow", 10);
			
			CryptoPrefs.SetInt("cat1_newplay_step", 50);
			GameObject.Find("Canvas").transform.Find ("Guides").gameObject.SetActive (false);
			GameObject.Find("MainGame").transform.Find ("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive (false);
			GameObject.Find("MainGame").transform.Find ("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive (false);
			GameObject.Find("GameData").GetComponent<GameRoot>().Cat_Play_Value = 50;
			GameObject.Find("GameData").GetComponent<GameRoot>().Cat_Eat_Value = 50;
			GameObject.Find("GameData").GetComponent<GameRoot>().Cat_Bathe_Value = 50;
			GameObject.Find("GameData").GetComponent<GameRoot>().Cat_Shit_Value = 50;
			GameObject.Find("GameData").GetComponent<GameRoot>().Cat_Sleep_Value = 50;
			GameObject.Find("MainGame").transform.Find("AllGameObject/living_room/keting/game_machines/effect").gameObject.SetActive (true);
			
			GameObject.Find("GameData").GetComponent<GameRoot>().SyncTaskPoint();
			GameObject.Find("GameData").GetComponent<GameRoot>().SyncMagicPoint();

	        GameObject.Find("GameData").GetComponent<GameRoot>().DiscountOn();

			GameObject.Find("GameData").GetComponent<GameRoot>().GiftRateShow();
			
			//打开回收界面
			GameObject.Find("Canvas").transform.Find ("MainUI/Code").gameObject.SetActive(true);
			
			//一级解锁转盘
			if(PlayerPrefs.GetInt("5star",0)==0)
			{
				// Reads plain PlayerPrefs, not CryptoPrefs. With 5star at 0, the Rate button
				// follows GameRoot.GetSwitch("showMarket"); otherwise it stays hidden.
				GameObject.Find ("Canvas").transform.Find ("MainUI/Rate").gameObject.SetActive(GameRoot.GetSwitch("showMarket"));
			}
			else
			{
				GameObject.Find ("Canvas").transform.Find("MainUI/Rate").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Invoked 10 seconds after the step-13 block, and opens UI 11 through GameRoot.ManagerUI.
	/// </summary>
	void WaitSignShow()
	{
		this.gameObject.GetComponent<GameRoot>().ManagerUI(11);
	}
}
