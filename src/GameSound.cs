/*
 * Plays one clip from Sounds on AS and can remove its own GameObject afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameSound : MonoBehaviour
{
	public AudioSource AS;
	public List<AudioClip> Sounds = new List<AudioClip>();

	public void GameSoundController(int id,float staytime,bool isloop=false){
		AS.clip = Sounds [id];
		AS.loop = isloop;
		AS.Play ();
		// A positive staytime schedules OnDestory by name, destroying this whole object after that
		// many seconds; zero or less keeps it.
		if(staytime>0f){
			Invoke ("OnDestory", staytime);
		}
	}

	public void CatSound(int id){
		AS.clip = Sounds [id];
		AS.loop = false;
		AS.Play ();
	}

	void OnDestory(){
		Destroy (gameObject);
	}
}
