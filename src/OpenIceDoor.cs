/*
 * Swings this door toward the door_open marker's rotation after OpenDoor is called; RestDoor snaps
 * it to the door_close marker's rotation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenIceDoor : MonoBehaviour
{

	Quaternion targetRotation;
	Quaternion restRotation;
	Transform _MainGame;
	bool isopen;
	void Awake ()
	{
		_MainGame = GameObject.Find ("MainGame").transform;
		targetRotation = _MainGame.Find("living_room/keting/door_open").rotation;
		restRotation = _MainGame.Find("living_room/keting/door_close").rotation;
	}

	public void OpenDoor(){
		isopen = true;
	}

	public void RestDoor(){
		gameObject.transform.rotation = restRotation;
		isopen = false; 
	}

	void Update(){
		if (isopen) {
			// Each frame covers deltaTime*3 of the remaining angle, about 5% at 60 fps, so the
			// swing slows near the end; Unity's approximate quaternion equality stops it.
			gameObject.transform.rotation = Quaternion.Slerp (gameObject.transform.rotation, targetRotation, Time.deltaTime * 3f);
			if (gameObject.transform.rotation == targetRotation) {
				isopen = false;
			}
		}
	}

}
