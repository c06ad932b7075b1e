using UnityEngine;

public class ballrotate : MonoBehaviour {
	public int RotateSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is per frame, not per second: spin speed scales with frame rate.
		transform.Rotate(Vector3.forward * RotateSpeed, Space.Self);
	}
}
