using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 七天签到界面 Canvas/SignReward：每天格子 day1..day7 显示奖励，已领取的天数打勾，
/// 领取按钮在可领取时交给 GameRoot.GetSignBtn。
/// </summary>
public class SignReward : MonoBehaviour
{
	private Transform SignUI;
	private bool canget;

	// Called from GameRoot.Awake before the week is seeded, so only the panel and button are set up here.
	public void StartSignReward()
	{
		SignUI = GameObject.Find("Canvas").transform.Find("SignReward");
		SignUI.Find("GetBtn").GetComponent<Button>().onClick.AddListener(GetSign);
	}

	//刷新七天的奖励和领取状态
	public void SyncSign(bool canGet)
	{
		canget = canGet;
		int got = CryptoPrefs.GetInt("cat1_signreward_got", 0);
		for (int d = 1; d < 8; d++)
		{
			// The day key holds an index into SignRewardInfos, not a day number.
			SignRewardInfo info = Res.SignRewardInfos[CryptoPrefs.GetInt("cat1_signreward_day" + d, 0)];
			Transform day = SignUI.Find("day" + d);
			day.Find("icon").GetComponent<Image>().sprite = Resources.Load<Sprite>("Props/prop_" + info.ItemId);
			day.Find("number").GetComponent<Text>().text = "X" + info.Number;
			day.Find("name").GetComponent<Text>().text = info.Name;
			// Days up to the claim count are already taken.
			day.Find("got").gameObject.SetActive(d <= got);
		}
		SignUI.Find("GetBtn").gameObject.SetActive(canGet);
	}

	void GetSign()
	{
		if (canget)
		{
			GameObject.Find("GameData").GetComponent<GameRoot>().GetSignBtn();
		}
	}
}
