/*
 * Lets the player drag this object with the left mouse button.
 */
using UnityEngine;

public class PlayerBase : MonoBehaviour {

	bool isBeDraged;
	RaycastHit hit;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray ,out hit) && null != hit.collider){
				isBeDraged = true;
			}
			// Once any collider is hit, the drag stays on until release even if later rays miss,
			// and z is kept.
			if(isBeDraged){
				transform.position = new Vector3(ray.origin.x, ray.origin.y, transform.position.z);
			}
		}else{
			isBeDraged = false;
		}
	}
}
