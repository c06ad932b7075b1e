/*
 * Each click toggles one fridge door. The door is found by path on every call and turned 90
 * degrees about its own y axis, one way to open and back to close. The fridge reward is claimed
 * only when a door opens.
 */
using UnityEngine;

/// <summary>
/// 冰箱门（在 GameData 上，CatController.opendoors）。厨房 GameLoad/chufang 是运行时才生成的，
/// 所以每次点击时再去找门：MainGame/AllGameObject/eat_room/chufang/IceUpDoor、IceDownDoor。
/// 点一下开门，再点一下关门；开门时领取冰箱奖励（GameRoot.GotIceBoxReward 自己管冷却时间）。
/// </summary>
public class openthedoor : MonoBehaviour {

	const float openangle = -90f;	//开门转动的角度（绕 y 轴）

	bool isupopen = false;
	bool isdownopen = false;

	public void OpenIceUpDoor(){
		// The returned state is stored back, so the next click on the same door does the opposite.
		isupopen = ToggleDoor ("IceUpDoor", isupopen);
	}

	public void OpenIceDownDoor(){
		isdownopen = ToggleDoor ("IceDownDoor", isdownopen);
	}

	// 返回门的新状态，true 为打开
	bool ToggleDoor(string doorname, bool isopen){
		Transform door = GameObject.Find ("MainGame").transform.Find ("AllGameObject/eat_room/chufang/" + doorname);
		if (isopen) {
			door.Rotate (new Vector3 (0, -openangle, 0), Space.Self);
			return false;
		}
		door.Rotate (new Vector3 (0, openangle, 0), Space.Self);
		GameObject.Find ("GameData").GetComponent<GameRoot> ().GotIceBoxReward ();
		return true;
	}
}
