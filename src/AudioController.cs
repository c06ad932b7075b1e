/*
 * Plays music and sound effects. PlayMusic and PlaySound each reuse one AudioSource, so a new call
 * cuts off that source's previous clip. PlayGameSound instead spawns a separate GameSound prefab
 * under GameMusic, so those effects can overlap.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : MonoBehaviour
{
    public AudioSource GameMusic;
    public AudioSource GameSound;
    public GameSound CatSound;
    public List<AudioClip> Sounds = new List<AudioClip>();
    public List<AudioClip> Musics = new List<AudioClip>();
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayMusic(int musicid, float voice = 1f)
    {

        GameMusic.pitch = 1;
        GameMusic.volume = voice;
        // musicid indexes Musics directly, so it must fall within the list filled in the
        // inspector.
        GameMusic.clip = Musics[musicid];
        GameMusic.loop = true;
        GameMusic.Play();
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    public void PlaySound(int soundid, bool isloop = false)
    {
        GameSound.pitch = 1;
        // Effect volume is forced to 1 here; only music takes a caller-chosen volume.
        GameSound.volume = 1;
        GameSound.clip = Sounds[soundid];
        GameSound.loop = isloop;
        GameSound.Play();
    }
    public void SoundStop()
    {
        GameSound.Stop();
    }
    public void PlayGameSound(int id, float staytime = 5f, bool isloop = false)
    {
        GameObject go = Instantiate(Resources.Load("GameSound")) as GameObject;
        go.transform.SetParent(GameObject.Find("GameMusic").transform);
        go.GetComponent<GameSound>().GameSoundController(id, staytime, isloop);
    }

    public void PlayCatSound(int id)
    {
        CatSound.CatSound(id);
    }
}
