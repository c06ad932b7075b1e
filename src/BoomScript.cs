using UnityEngine;

public class BoomScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// The effect object removes itself two seconds after it is created.
		Invoke ("Dell",2);
	}
	
	void Dell(){
		Destroy (this.gameObject);
	}
}
