/*
 * Loads the scene named "loading" as soon as this object wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadStart : MonoBehaviour {

	private void Awake(){
		SceneManager.LoadScene ("loading");
	}
}
