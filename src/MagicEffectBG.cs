using UnityEngine;

public class MagicEffectBG : MonoBehaviour {
	public float rotationSpeed = 30.0f;
	
	// Update is called once per frame
	void Update () {
		// Rotates by a fixed amount per frame, not per second, so speed follows frame rate.
		transform.Rotate(Vector3.forward * rotationSpeed, Space.Self); 
	}
}
