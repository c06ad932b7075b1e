/*
 * Plays indexed clips from Sounds on the GameSound source and can stop it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class LoadAudioController : MonoBehaviour
{
	public AudioSource GameMusic;
	public AudioSource GameSound;
	public List<AudioClip> Sounds = new List<AudioClip>();


	public void PlaySound (int soundid,bool isloop=false){
		// Pitch and volume go back to 1 so changes made elsewhere don't carry into this clip.
		GameSound.pitch = 1f;
		GameSound.volume = 1f;
		GameSound.clip = Sounds [soundid];
		GameSound.loop = isloop;
		GameSound.Play ();
	}

	public void SoundStop(){
		GameSound.Stop ();
	}
}
