/*
 * Passes every trigger entry on this object to the JigsawManager on GameData, which places or
 * rejects the object that entered.
 */
using UnityEngine;
using UnityEngine.UI;

public class JigsawItem : MonoBehaviour {
	Transform _UIRoot;
	JigsawManager jigsaw_manager;
	public int pid;
	// Use this for initialization
	void Awake () {
		_UIRoot = GameObject.Find ("Canvas").transform;
		jigsaw_manager = GameObject.Find ("GameData").GetComponent<JigsawManager> ();
	}
	
	void OnTriggerEnter (Collider other) {
		jigsaw_manager.PathDistance (other.gameObject);
	}
}
