/*
 * Works like the ice door, but the animated object is the separate door under AllGameObject rather
 * than this component's own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenLivingDoor : MonoBehaviour
{

	Quaternion targetRotation;
	Quaternion restRotation;
	GameObject LivingDoor;
	Transform _MainGame;
	bool isopen;
	void Awake ()
	{
		_MainGame = GameObject.Find ("MainGame").transform;
		targetRotation = _MainGame.Find("AllGameObject/living_room/keting/door_open").rotation;
		restRotation = _MainGame.Find("AllGameObject/living_room/keting/door_close").rotation;
		LivingDoor = _MainGame.Find ("AllGameObject/living_room/keting/door").gameObject;
	}

	/// <summary>
	/// Snapping also cancels a swing in progress, so RestDoor then OpenDoor restarts from the
	/// closed pose.
	/// </summary>
	public void RestDoor(){
		LivingDoor.transform.rotation = restRotation;
		isopen = false; 
	}

	public void OpenDoor(){
		isopen = true;
	}

	void Update(){
		if (isopen) {
			// A fixed share of the remaining angle per frame makes the door ease in.
			LivingDoor.transform.rotation = Quaternion.Slerp (LivingDoor.transform.rotation, targetRotation, Time.deltaTime * 3f);
			if (LivingDoor.transform.rotation == targetRotation) {
				isopen = false;
			}
		}
	}

}
