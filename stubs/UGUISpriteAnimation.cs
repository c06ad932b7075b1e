// A small working replacement of outside code (a UI sprite frame animation), written from the
// game's callers: GameRoot.Rewards.cs shows Canvas/batheroom/GotGold and calls Rewind() to play it again.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UGUISpriteAnimation : MonoBehaviour
{
	public List<Sprite> frames = new List<Sprite>();
	public float fps = 10f;

	float playtime = 0f;

	// Starts the animation again from frame 0.
	public void Rewind()
	{
		playtime = 0f;
		ShowFrame();
	}

	// Plays the frames once at fps, then holds the last one.
	void Update()
	{
		playtime += Time.deltaTime;
		ShowFrame();
	}

	void ShowFrame()
	{
		if (frames == null || frames.Count == 0)
		{
			return;
		}
		int index = (int)(playtime * fps);
		if (index > frames.Count - 1)
		{
			index = frames.Count - 1;
		}
		GetComponent<Image>().sprite = frames[index];
	}
}
