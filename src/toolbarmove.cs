/*
 * Each MoveUp puts the toolbar at hidey. Every frame after that, it rises by speed times the frame
 * time until it reaches showy, keeping its x and z.
 */
using UnityEngine;

/// <summary>
/// 厨房工具栏 (Canvas/toolbar)：MoveUp 让它从屏幕下方滑上来，停在 GameRoot.SelectRoom 摆放的高度。
/// </summary>
public class toolbarmove : MonoBehaviour {

	public float hidey = -700f;	//屏幕下方，看不见的高度
	public float showy = -350f;	//显示的高度，与 SelectRoom 的 (1374,-350) 一致
	public float speed = 1000f;	//每秒移动的距离

	bool ismove = false;

	public void MoveUp(){
		transform.localPosition = new Vector3 (transform.localPosition.x, hidey, transform.localPosition.z);
		ismove = true;
	}

	void Update(){
		if (ismove) {
			// With the defaults, the rise is 350 units at 1000 a second, so it takes 0.35 seconds.
			Vector3 target = new Vector3 (transform.localPosition.x, showy, transform.localPosition.z);
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, target, speed * Time.deltaTime);
			if (transform.localPosition == target) {
				ismove = false;
			}
		}
	}
}
