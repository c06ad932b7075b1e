/*
 * Flies an icon in a straight line from a given local point to its parent's local origin, with its
 * speed set so the flight takes about half a second, then leaves it there.
 */
using UnityEngine;

/// <summary>
/// 买东西时的小图标 (prefab "food_buy_item")：从商品格的位置飞进它所在的购物车（本地原点），
/// 然后留在车里，关闭商城时由 GameRoot.Close_Magic 清空。
/// </summary>
public class flytocar : MonoBehaviour {

	// 飞行时间（秒）
	const float flytime = 0.5f;

	bool ismove = false;
	float speed;

	public void StartMove(Vector2 from){
		transform.localPosition = new Vector3 (from.x, from.y, 0f);
		// For a start at (300, 400), the distance is 500, so the speed is 1000 units a second.
		speed = Vector3.Distance (transform.localPosition, Vector3.zero) / flytime;
		ismove = true;
	}

	void Update(){
		if (ismove) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, Vector3.zero, speed * Time.deltaTime);
			if (transform.localPosition == Vector3.zero) {
				ismove = false;
			}
		}
	}
}
