/*
 * Scrolls the background left at 200 units per second. Once its local x passes -1920, it jumps to
 * 1900 and the scroll repeats.
 */
using UnityEngine;

public class BGMove : MonoBehaviour {
	

	// Update is called once per frame
	void Update () {
		if(gameObject.transform.localPosition.x > -1920){
		transform.localPosition = new Vector3 (transform.localPosition.x - Time.deltaTime*200, transform.localPosition.y, transform.localPosition.z);
		}
		else{
			transform.localPosition = new Vector3 (1900, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
