using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每日任务条目 (prefab "task_item_")。完成状态 cat1_task_finish&lt;type&gt;_count：
/// 0 进行中，1 完成未领取，2 已领取。
/// </summary>
public class TaskItem : MonoBehaviour
{
	public int task_type;

	public Image Task_Icon;
	public Text Task_Progress;
	public Image Reward_Icon;
	public Text Reward_Num;
	public Button Get_Btn;
	public GameObject Got_Mark;

	private TaskInfo curtask;
	private int curslot;
	private GameObject _GameData;

	void Awake()
	{
		_GameData = GameObject.Find("GameData");
		Get_Btn.onClick.AddListener(GetReward);
	}

	public void ShowTasks(TaskInfo info, int slot)
	{
		curtask = info;
		curslot = slot;
		task_type = info.Type;
		int finish = CryptoPrefs.GetInt("cat1_task_finish" + task_type + "_count", 0);

		Task_Icon.sprite = Resources.Load<Sprite>("Task/task_" + task_type);
		Task_Progress.text = CryptoPrefs.GetInt("cat1_task_type" + task_type + "_count", 0) + "/" + info.Count;
		// The amount is drawn per slot in draw_tasks; the item comes from the task's reward entry.
		Reward_Icon.sprite = Resources.Load<Sprite>("Props/prop_" + Res.RewardInfos[info.Rewardid].Itemid);
		Reward_Num.text = "X" + CryptoPrefs.GetInt("cat1_task_reward" + slot + "_No", 0);
		Get_Btn.gameObject.SetActive(finish == 1);
		Got_Mark.SetActive(finish == 2);
	}

	//任务进度+1，callers send the same type to all six items
	public void IsFinish(int type)
	{
		if (type != task_type || CryptoPrefs.GetInt("cat1_task_finish" + task_type + "_count", 0) != 0)
		{
			return;
		}
		int count = CryptoPrefs.GetInt("cat1_task_type" + task_type + "_count", 0) + 1;
		CryptoPrefs.SetInt("cat1_task_type" + task_type + "_count", count);
		if (count >= curtask.Count)
		{
			CryptoPrefs.SetInt("cat1_task_finish" + task_type + "_count", 1);
			GameRoot gameroot = _GameData.GetComponent<GameRoot>();
			// GameRoot.Update opens the task panel when this is 1.
			gameroot.FinishTaskShow = 1;
			gameroot.SyncTaskPoint();
		}
		// No TaskSorts here: it refills the items while the caller is still looping over them.
		ShowTasks(curtask, curslot);
	}

	//领取奖励
	void GetReward()
	{
		if (CryptoPrefs.GetInt("cat1_task_finish" + task_type + "_count", 0) != 1)
		{
			return;
		}
		// Marked claimed first so the reward is paid only once.
		CryptoPrefs.SetInt("cat1_task_finish" + task_type + "_count", 2);
		GameRoot gameroot = _GameData.GetComponent<GameRoot>();
		gameroot.GotProps(Res.RewardInfos[curtask.Rewardid].Itemid, CryptoPrefs.GetInt("cat1_task_reward" + curslot + "_No", 0));
		gameroot.SyncCoins();
		gameroot.SyncFoodItems();
		gameroot.SyncToyCount();
		gameroot.SyncTaskPoint();
		gameroot.TaskSorts();
	}
}
