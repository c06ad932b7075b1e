/*
 * Drives the exit-confirmation panel called ReturnTT under the Canvas. It can quit the game or
 * close the Jigsaw and LittleGame screens. Awake caches the Canvas, the GameData object and its
 * GameRoot, and every other method relies on those references. ShowReturnTT prepares the buttons
 * and the gift entry. The YES and NO handlers decide what to close from which sub-screens are
 * active. Calls to GamePay go alongside GameRoot.IsBannerAD, which records whether MyShowToast has
 * already been called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReturnTTScript : MonoBehaviour
{
	public GameObject ReturnBox;
	public GameObject ReturnBtn;
	public Text CurText;

	private Transform UIRoot;
	private GameObject _GameData;

	//新增退出礼包
	private GameRoot _gameroot;
	void Awake()
	{
		UIRoot = GameObject.Find ("Canvas").transform;
		_GameData = GameObject.Find ("GameData");
		_gameroot = _GameData.GetComponent<GameRoot> ();
	}

	/// <summary>
	/// Only the plain YES and NO buttons are shown, not their "(1)" variants. The Gift entry stays
	/// visible until both discount flags in CryptoPrefs equal 1.
	/// </summary>
	public void ShowReturnTT(bool isChinese)
	{
		CurText.text = "你确定要退出吗？";
		ReturnBtn.transform.Find ("YES").gameObject.SetActive(true);
		ReturnBtn.transform.Find ("NO").gameObject.SetActive(true);
		ReturnBtn.transform.Find ("YES (1)").gameObject.SetActive(false);
		ReturnBtn.transform.Find ("NO (1)").gameObject.SetActive(false);

		if(CryptoPrefs.GetInt("cat1_discount_onepay", 0)==1 && CryptoPrefs.GetInt("cat1_discount_twopay", 0)==1)
		{
			transform.Find ("box/Gift").gameObject.SetActive(false);
		}
		else
		{
			transform.Find ("box/Gift").gameObject.SetActive(true);
		}
	}

	public void SetNativePosition()
	{
		ReturnBox.transform.localPosition = new Vector3 (0, 315, 0);
		ReturnBtn.transform.localPosition = new Vector3 (0, 0, 0);
	}

	public void NONativePosition()
	{
		ReturnBox.transform.localPosition = new Vector3 (0, 0, 0);
		ReturnBtn.transform.localPosition = new Vector3 (0, 135, 0);
	}

	/// <summary>
	/// 弹出奖励
	/// </summary>
	public void ShowGiftOfOut()
	{
		_gameroot.OpenDiscount();
		CloseLittleGameReturnNO();
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
	}

	public void CloseLittleGameReturnYES()
	{
		// With neither sub-game open, YES leaves the application. With Jigsaw open it closes the
		// jigsaw and restarts music with PlayMusic(0, 1.0f) instead.
		if(UIRoot.Find ("LittleGame").gameObject.activeSelf == false && UIRoot.Find ("Jigsaw").gameObject.activeSelf == false)
		{
			Application.Quit();
			GamePay.GetInstance().ReturnGame();
		}

		if(UIRoot.Find ("Jigsaw").gameObject.activeSelf == true)
		{
			GamePay.GetInstance().HideNativeAD();
			_GameData.GetComponent<JigsawManager>().CloseJigsaw();
			_GameData.GetComponent<AudioController>().PlayMusic(0, 1.0f);

			if (!_gameroot.IsBannerAD)
			{
				GamePay.GetInstance().MyShowToast();
				_gameroot.IsBannerAD = true;
			}
		}

		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);
		UIRoot.Find ("ReturnTT").gameObject.SetActive(false);
	}

	public void CloseLittleGameReturnNO()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5.0f, false);

		// The two checks together cover every case: the first runs when Jigsaw or LittleGame is
		// active, the second when neither is. So NO always hides the panel. Only the main-screen
		// case may call MyShowToast, and never in room 4.
		if(UIRoot.Find ("Jigsaw").gameObject.activeSelf == true || UIRoot.Find ("LittleGame").gameObject.activeSelf == true)
		{
			GamePay.GetInstance().HideNativeAD();
			UIRoot.Find ("ReturnTT").gameObject.SetActive(false);
		}

		
		if(UIRoot.Find ("LittleGame").gameObject.activeSelf == false && UIRoot.Find ("Jigsaw").gameObject.activeSelf == false)
		{
			GamePay.GetInstance().HideNativeAD();
			UIRoot.Find ("ReturnTT").gameObject.SetActive(false);
			//弹Banner
			if (GameObject.Find ("MainGame").transform.Find ("AllGameObject").gameObject.activeSelf && _gameroot.roomid != 4 && !_gameroot.IsBannerAD)
			{
				GamePay.GetInstance().MyShowToast();
				_gameroot.IsBannerAD = true;
			}
		}
	}
}
