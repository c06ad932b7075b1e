/*
 * Runs the first-play tutorial as a state machine and hosts the game's popups, suspend-ad icons,
 * play-room minigame views and purchase panels. GuideButten reads the saved step
 * "cat1_newplay_step" on each tap and runs that step's action. It then moves on either the saved
 * step or the in-memory sub-step GuideStep, or leaves the move to timed Invoke calls of
 * GuideStepAdd and GuideIntAdd. The text hint and the video box are built once from Resources
 * behind first-time flags and only shown or hidden after that. When the app resumes, the cat's
 * need values drop by per-minute rates times the minutes it was away.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class GameRoot : MonoBehaviour
{
	/// <summary>
	/// Handles every tutorial tap. The outer switch picks the saved step, and GuideStep picks the
	/// action inside the steps that need several taps. Steps without sub-steps write the next saved
	/// step at once, while steps 0, 10 and 12 advance on a timer or through GuideStepAdd. Steps 0
	/// to 12 hide the finger and point markers first. Saved steps outside 0..13 do nothing.
	/// </summary>
	public void GuideButten()
	{
		switch (CryptoPrefs.GetInt("cat1_newplay_step"))
		{
			case 0:
				// Setting GuideStep to 101 makes taps during the 6 second wait do nothing.
				// GuideStepAdd then moves to step 1 and resets GuideStep to 0.
				if (GuideStep == 0)
				{
					FingerGuide.gameObject.SetActive(false);
					GuidePoint.gameObject.SetActive(false);
					_GameData.GetComponent<AnimationController>().play ("touchhead");
					_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
					GuideStep = 101;
					Invoke("GuideStepAdd", 6);
				}
				break;
			// Nothing here writes the next saved step, so each tap on step 1 just replays the
			// sound and the touch-head animation.
			case 1:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				_GameData.GetComponent<AnimationController>().play("guidetouchhead");
				break;
			case 2:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				GoToEatingRoom();
				ShowSelectState(1);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				CryptoPrefs.SetInt("cat1_newplay_step", 3);
				break;
			case 3:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				// Step 3 takes four taps: raise the toolbar, open the food shop, give prop 10 and
				// play its buy animation, then close and save step 4. GuideStep goes back to 0 so
				// later steps start from their first branch.
				if (GuideStep == 0)
				{
					UIRoot.Find("toolbar").GetComponent<toolbarmove>().MoveUp();
					GuideStep = 1;
				}
				else if (GuideStep == 1)
				{
					_GameData.GetComponent<GameRoot>().GoToFoodShop();
					GuideStep = 2;
				}
				else if (GuideStep == 2)
				{
					_GameData.GetComponent<GameRoot>().GotProps(10, 1);
					UIRoot.Find("Shopping/Food/food_1").GetComponent<ShopFoodItem>().BuyFoodAnima(10);

					GuideStep = 3;
				}
				else if (GuideStep == 3)
				{
					Close_Magic();
					CryptoPrefs.SetInt("cat1_newplay_step", 4);
					GuideStep = 0;
				}
				break;
			case 4:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				// Relies on a food item with the default clone name being in the toolbar list. If
				// it is missing, Find returns null and the GetComponent call throws before step 5
				// is saved.
				UIRoot.Find("toolbar/foods/Viewport/Content/food_item_(Clone)").GetComponent<FoodItem>().GuidePutfood();
				CryptoPrefs.SetInt("cat1_newplay_step", 5);
				break;
			case 5:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				CryptoPrefs.SetInt("cat1_newplay_step", 6);
				break;
			case 6:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				_GameData.GetComponent<CatController>().PutCatToWC();
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				CryptoPrefs.SetInt("cat1_newplay_step", 7);
				break;
			case 7:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				GoToBathtub();
				MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
				_GameData.GetComponent<CatController>().ClearAllPaoPao();
				_GameData.GetComponent<CatController>().bathecat.gameObject.SetActive(true);
				_GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				CryptoPrefs.SetInt("cat1_newplay_step", 8);
				break;
			case 8:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				// Step 8 only moves on once GuideStep has reached 3. Earlier taps just hide the
				// markers. This branch plays sound 11 where the other steps play 70.
				if (GuideStep == 3)
				{
					GoToWcRoom();
					CryptoPrefs.SetInt("cat1_newplay_step", 9);
					GuideStep = 0;
					_GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
				}
				break;
			case 9:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				GoToSleepRoom();
				CryptoPrefs.SetInt("cat1_newplay_step", 10);
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				// Resetting GuideStep lets step 10 begin at its first branch.
				GuideStep = 0;
				break;
			case 10:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				// Step 10 takes two taps. The first calls catrest(2) and sets the animation state.
				// The second calls catrest(1), gives the potion and hides its guide. GuideStep 2
				// then makes taps do nothing until GuideStepAdd moves to step 11 after 15 seconds.
				if (GuideStep == 0)
				{
					catrest (2);
					_GameData.GetComponent<CatController>().CatStateAnima = 1;
					_GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
					GuideStep = 1;
				}
				else if (GuideStep == 1)
				{
					catrest (1);
					NengLiangPotion();
					GuideStep = 2;
					UIRoot.Find("Guides/potion1").gameObject.SetActive(false);
					Invoke("GuideStepAdd", 15);
				}
				break;
			case 11:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				GoToLivingRoom();
				_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				CryptoPrefs.SetInt("cat1_newplay_step", 12);
				break;
			case 12:
				FingerGuide.gameObject.SetActive(false);
				GuidePoint.gameObject.SetActive(false);
				// The IsInvoking check stops a second tap during the one-second delay from queuing
				// another GuideIntAdd. Two calls would push GuideStep to 2 and skip the toy
				// branch.
				if (GuideStep == 0 && !IsInvoking("GuideIntAdd"))
				{
					_GameData.GetComponent<CatController>().CatStateAnima = 100;
					GoToPlayRoom();
					// GuideStep moves to 1 a second later by timer, so the next tap reaches the
					// toy branch; a tap before then does nothing.
					Invoke("GuideIntAdd", 1);
					SyncToyCount();
					_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				}
				else if (GuideStep == 1)
				{
					_GameData.GetComponent<CatController>().testplaytoy(1);
					// Writes 0 to the saved count of item 53, then syncs the toy count again so
					// the display follows the new value.
					CryptoPrefs.SetInt("cat1_items_53", 0);
					SyncToyCount();
					GuideStep = 2;
					_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
				}
				else if (GuideStep == 2)
				{
					// The third tap only moves GuideStep on, so the fourth tap ends play.
					GuideStep = 3;
				}
				else if (GuideStep == 3)
				{
					// Calls GuideStepAdd directly, so step 13 starts with GuideStep at 0.
					PlayEndToLive();
					GuideStepAdd();
				}
				break;
			case 13:
				// Step 13 only responds at GuideStep 2 and leaves the markers as they are. It
				// hides the whole guide UI and sets GuideStep to 3, so later taps do nothing.
				if (GuideStep == 2)
				{
					gameObject.GetComponent<CatController>().CatStateAnima = 11;
					_GameData.GetComponent<CatController>().TouchGiftBox();
					GuidesUI.gameObject.SetActive(false);
					GuideStep = 3;
				}
				break;
		}
	}

	//设置当前的引导阶段
	void GuideStepAdd()
	{
		// Adds one to the saved step, and a missing key counts as 0, so the result is 1. The
		// GuideStep reset lets the next step start from its first branch.
		CryptoPrefs.SetInt("cat1_newplay_step", CryptoPrefs.GetInt("cat1_newplay_step", 0) + 1);
		GuideStep = 0;
	}

	void GuideIntAdd()
	{
		// In this code it is only run by name through Invoke in step 12. Each call moves the
		// sub-step on by one.
		GuideStep++;
	}

	//给玩家付金币
	public void ShowGotGoldBox(int count, int playcount)
	{
		_GameData.GetComponent<ShowEffect>().ShowEffects(1, 1, count, playcount);
	}

	/// <summary>
	/// Every hint method calls this first. The TextHint prefab is built under the "TextHint" holder
	/// only once and kept in TextHintPerfab. IsFristHint makes later calls reuse that instance.
	/// </summary>
	void FristOpenHint()
	{
		if (!IsFristHint)
		{
			TextHintPerfab = Instantiate(Resources.Load("CanvasLoad/TextHint")) as GameObject;
			TextHintPerfab.transform.SetParent(UIRoot.Find("TextHint").transform);
			TextHintPerfab.name = "TextHint";
			// Resets the local transform after SetParent so the popup sits at its holder's origin
			// at unit scale.
			TextHintPerfab.transform.localScale = new Vector3(1, 1, 1);
			TextHintPerfab.transform.localPosition = new Vector3(0, 0, 0);
			TextHintPerfab.transform.localRotation = new Quaternion(0, 0, 0, 0);
			TextHintPerfab.GetComponent<TextHintScript>().CreateTextHint(IsChinese);
			IsFristHint = true;
		}
	}

	public void SavedPhotoHint()
	{
		FristOpenHint();
		// Turns the holder on every time, because the prefab is built only once and the holder may
		// have been hidden since.
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		if (IsChinese)
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "你创建的照片已被保存到相册！");
		}
		else
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "Succeeded! The created picture has been added into your Photos Album!");
		}
	}

	public void SendRedemptionCodeFail(string cur_text)
	{
		FristOpenHint();
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		// The caller's text goes through as given, whatever IsChinese says.
		TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, cur_text);
	}


	public void FaceBookNo()
	{
		FristOpenHint();
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		if (IsChinese)
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "没有数据！");
		}
		else
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "NO Social Data！");
		}
	}

	public void CantPayTT()
	{
		FristOpenHint();
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		// Shows the same Chinese text whatever IsChinese says.
		TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(0, "该计费暂不可用!");
	}

	/// <summary>
	/// 播放视屏
	/// </summary>
	public void magicCanPlayVideo()
	{
		// Passes id "1" for the magic wand, while suspendCanPlayVideo passes "2". Only the GamePay
		// side reads these ids.
		GamePay.GetInstance().IsHaveVideo("1");
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
	}

	//当按下挂起广告时
	public void suspendCanPlayVideo()
	{
		GamePay.GetInstance().IsHaveVideo("2");
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
	}

	//给魔法棒弹出提示
	public void magicPlayVideo()
	{
		PlayVideoBoxShow(1);
	}

	public void PlayVideoBoxShow(int type)
	{
		// Stores the caller type so PlayVideoBoxBtn knows what to do. Suspend icon 2 passes 0, the
		// magic wand passes 1.
		playvideoid = type;
		// The box is built only on first use. Later calls just turn the holder on.
		if (!FristShowPlayVideo)
		{
			GameObject videoBox = Instantiate(Resources.Load("CanvasLoad/PlayVideoBox")) as GameObject;
			videoBox.transform.SetParent(UIRoot.Find("PlayVideoBox").transform);
			videoBox.name = "PlayVideoBox";
			videoBox.transform.localScale = new Vector3(1, 1, 1);
			videoBox.transform.localPosition = new Vector3(0, 0, 0);
			videoBox.transform.localRotation = new Quaternion(0, 0, 0, 0);
			videoBox.GetComponent<PlayVideoBoxScript>().ShowBox(IsChinese);
			FristShowPlayVideo = true;
		}
		UIRoot.Find("PlayVideoBox").gameObject.SetActive(true);
	}

	public void CloseVideoBox()
	{
		UIRoot.Find("PlayVideoBox").gameObject.SetActive(false);
		_GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
	}


	public void PlayVideoBoxBtn()
	{
		UIRoot.Find("PlayVideoBox").gameObject.SetActive(false);
		// Both branches show ad 7. Only type 0 also runs SuspendBtn2Play, which closes the box
		// again and starts icon 2's disappear timer.
		if (playvideoid == 0)
		{
			SuspendBtn2Play();
			GamePay.GetInstance().ShowInAD(7);
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		}
		else
		{
			GamePay.GetInstance().ShowInAD(7);
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		}
	}

	//缺少金币
	public void GoldLess()
	{
		FristOpenHint();
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		if (IsChinese)
		{
			// The first argument differs by hint: 1 here, 2 for stones, 3 for video, 0 for plain
			// notices. TextHintScript reads it, not this code.
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(1, "你的金币不足，是否购买？");
		}
		else
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(1, "Not enough coins.  Do you want  to buy?");
		}
	}

	//缺少钻石
	public void StoneLess()
	{
		FristOpenHint();
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		if (IsChinese)
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(2, "你的钻石不足，是否购买？");
		}
		else
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(2, "Not enough stones.  Do you want  to buy?");
		}
	}

	public void PlayVideoLess()
	{
		FristOpenHint();
		UIRoot.Find("TextHint").gameObject.SetActive(true);
		if (IsChinese)
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(3, "视频暂时无法观看。请稍候再试！");
		}
		else
		{
			TextHintPerfab.GetComponent<TextHintScript>().ShowTextHint(3, "Reward Video is not available. Please wait a moment!");
		}
	}

	//挂起广告
	void SuspendOn()
	{
		// Hides both icons and marks both as tappable again, with SuspendTime set back to 120.
		SuspendTime = 120;
		SuspendIcon1 = true;
		SuspendIcon2 = true;
		UIRoot.Find("MainUI/SuspendAD/Icon1").gameObject.SetActive(false);
		UIRoot.Find("MainUI/SuspendAD/Icon2").gameObject.SetActive(false);
	}

	//显示挂起广告
	void ShowADSuspend()
	{
		// Switches between icon 1 and icon 2. From SuspendId 0 it shows icon 1. After that it
		// hides the current icon and steps with a wrap: 1 → 2, and 2 → 3 which wraps to 1.
		// Example: SuspendId 2 gives Disappear(2), then ShowAndUp(1).
		if (SuspendId > 0)
		{
			DisappearId = SuspendId;
			Disappear(SuspendId);

			SuspendId += 1;

			if (SuspendId > 2)
			{
				SuspendId = 1;
			}
			ShowAndUp(SuspendId);
		}
		else
		{
			SuspendId += 1;
			ShowAndUp(SuspendId);
		}
	}

	void ShowAndUp(int id)
	{
		try
		{
			UIRoot.Find("MainUI/SuspendAD/Icon1").gameObject.SetActive(false);
			UIRoot.Find("MainUI/SuspendAD/Icon2").gameObject.SetActive(false);
			// Builds the icon path by adding the id, so only ids 1 and 2 name existing children.
			// Any other id makes Find return null and throw here.
			UIRoot.Find("MainUI/SuspendAD/Icon" + id).gameObject.SetActive(true);
			Animator animator = UIRoot.Find("MainUI/SuspendAD").gameObject.GetComponent<Animator>();
			// Restarting at normalized time 0 and running Update(0f) applies the first frame at
			// once. Without it the old pose would show for a frame.
			animator.Play("SuspendMove", -1, 0.0f);
			animator.Update(0f);
			SuspendTime = 120;
		}
		catch (Exception)
		{

			throw;
		}
	}

	void Disappear(int id)
	{
		try
		{
			// Marks the icon as not tappable and stores its id in DisappearId for WaitForAppear,
			// two seconds later. Ids other than 1 or 2 do nothing.
			if (id == 1)
			{
				SuspendIcon1 = false;
				DisappearId = 1;
				Invoke("WaitForAppear", 2);
			}
			else if (id == 2)
			{
				SuspendIcon2 = false;
				DisappearId = 2;
				Invoke("WaitForAppear", 2);
			}
		}
		catch (Exception)
		{

			throw;
		}
	}

	void WaitForAppear()
	{
		// Hides the stored icon and sets its CanvasGroup alpha back to 1, so it is fully visible
		// the next time it is shown. Then both icons become tappable again.
		UIRoot.Find("MainUI/SuspendAD/Icon" + DisappearId).gameObject.SetActive(false);
		UIRoot.Find("MainUI/SuspendAD/Icon" + DisappearId).GetComponent<CanvasGroup>().alpha = 1;
		SuspendIcon1 = true;
		SuspendIcon2 = true;
	}

	//挂起广告功能
	public void SuspendBtn1()
	{
		// The flag blocks repeat taps while icon 1 waits out its two-second disappear.
		if (SuspendIcon1)
		{
			GamePay.GetInstance().ShowInAD(6);
			Disappear(1);
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		}
	}

	public void SuspendBtn2()
	{
		// Only opens the video box with type 0. The disappear starts later from PlayVideoBoxBtn
		// through SuspendBtn2Play.
		if (SuspendIcon2)
		{
			PlayVideoBoxShow(0);
			_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		}
	}

	public void SuspendBtn2Play()
	{
		CloseVideoBox();
		Disappear(2);
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
	}


	//统计当前猫咪的时间.
	private void OnApplicationPause(bool ispause)
	{
		if (ispause)
		{
			// Pause time is only recorded once the tutorial is past step 20, so the cat's needs do
			// not drop during the tutorial.
			if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
			{
				onPauseTime = System.DateTime.Now;
			}

		}
		else
		{
			// Unity also reports an unpause when the app starts. The first one only sets
			// IsOnLoading, so no decay is applied from an unset pause time.
			if (!IsOnLoading)
			{
				IsOnLoading = true;
			}
			else
			{
				if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
				{
					var distance_time = System.DateTime.Now - onPauseTime;
					// Convert.ToInt32 rounds half to even. Being away 90 seconds gives 1.5 minutes
					// and rounds to 2. A rate of 0.5 times 3 minutes gives 1.5, so that need drops
					// by 2.
					int awayMinutes = Convert.ToInt32(distance_time.TotalMinutes);
					Cat_Play_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Play * awayMinutes);
					Cat_Eat_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Eat * awayMinutes);
					Cat_Bathe_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Bathe * awayMinutes);
					Cat_Shit_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Shit * awayMinutes);
					Cat_Sleep_Value -= Convert.ToInt32(Res.StateInfos[cur_state].Sleep * awayMinutes);
				}
			}
		}
	}


	//显示蹦床
	public void TrampolineShow()
	{
		//显示猫咪,不再区分年轻年老.
		if (!FristCatBeng)
		{
			// The trampoline cat is built once. Its Animator is kept in cat_beng for the action
			// buttons, so those buttons only work after this has run once.
			GameObject model = Instantiate(Resources.Load("CatModel/Cat_Beng")) as GameObject;
			model.transform.SetParent(MainGame.Find("AllGameObject/PlayCat"));
			model.name = "Cat_Beng";
			FristCatBeng = true;
			cat_beng = UnityEngine.GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/Cat_Beng").GetComponent<Animator>();
			//设置材质
			if (Cat_Bathe_Value < 50)
			{
				// The texture path joins "CatMaterial/Cat/Cat0" with the saved cat id. Example: id
				// 3 with a bathe value of 40 loads "CatMaterial/Cat/Cat03_stain". The texture is
				// chosen only when the model is built, so later bathing does not change it here.
				model.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid") + "_stain");
			}
			else
			{
				model.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid"));
			}
			model.GetComponent<playball>().OnLoadCloth();
			_GameData.GetComponent<CatController>().bengcat = model;
		}
		// Moves the camera closer than the room view, which TrampolineReturn and the other return
		// methods set back to y 3.3 and z -29.
		MainCamera.transform.localPosition = new Vector3(0, 4f, -23.6f);
		MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
		MainCamera.fieldOfView = 27f;
		UIRoot.Find("MainUI").gameObject.SetActive(false);
		UIRoot.Find("toolbar").gameObject.SetActive(false);
		UIRoot.Find("playroom/play").gameObject.SetActive(false);
		UIRoot.Find("playroom/beng").gameObject.SetActive(true);
		MainGame.Find("AllGameObject/PlayCat/Cat_Beng").gameObject.SetActive(true);
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().CatStateAnima = 103;
		// Sets BengId to 1 before restarting Beng1, so a parameter left from an earlier session
		// does not jump straight to another move.
		cat_beng.SetInteger("BengId", 1);
		cat_beng.Play("Beng1", -1, 0.0f);
		cat_beng.Update(0f);
	}

	public void TrampolineAction2()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		// Only the parameter changes here. Which move plays depends on the animator controller's
		// transitions.
		cat_beng.SetInteger("BengId", 2);
	}

	public void TrampolineAction3()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		cat_beng.SetInteger("BengId", 3);
	}

	public void TrampolineAction4()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		cat_beng.SetInteger("BengId", 4);
	}

	public void TrampolineAction5()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(70, 5f, false);
		cat_beng.SetInteger("BengId", 5);
	}

	//蹦床返回
	public void TrampolineReturn()
	{
		_GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
		MainCamera.transform.localPosition = new Vector3(0, 3.3f, -29f);
		MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
		MainCamera.fieldOfView = 27f;
		// MainUI stays hidden on return, while the toolbar and the play panel come back.
		UIRoot.Find("MainUI").gameObject.SetActive(false);
		UIRoot.Find("toolbar").gameObject.SetActive(true);
		UIRoot.Find("playroom/play").gameObject.SetActive(true);
		UIRoot.Find("playroom/beng").gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(true);
		MainGame.Find("AllGameObject/PlayCat/Cat_Beng").gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().CatStateAnima = 0;
	}

	//显示踩球的猫咪
	public void GoToCaiBall()
	{
		// Unlike the other minigames, this one leaves the camera and the animation state as they
		// are.
		MainGame.Find("AllGameObject/PlayCat/Cat_Cai").GetComponent<CatAround>().ShowCaiQiu();
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
		MainGame.Find("AllGameObject/PlayCat/Cat_Cai").gameObject.SetActive(true);
	}
	public void GoToSwing()
	{
		MainCamera.transform.localPosition = new Vector3(0f, 4f, -22.5f);
		MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
		MainCamera.fieldOfView = 27f;
		UIRoot.Find("toolbar").gameObject.SetActive(false);
		MainGame.Find("AllGameObject/PlayCat/Cat_Swing").gameObject.SetActive(true);
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().CatStateAnima = 104;
		// The Animator is looked up again on every call. Finish is cleared before Play so the
		// swing starts unfinished until EndSwingBtn sets it.
		cat_qiuqian = UnityEngine.GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/Cat_Swing").GetComponent<Animator>();
		cat_qiuqian.SetBool("Finish", false);
		cat_qiuqian.Play("StartSwing", -1, 0.0f);
		cat_qiuqian.Update(0f);
	}

	public void EndSwingBtn()
	{
		cat_qiuqian.SetBool("Finish", true);
	}

	//秋千返回
	public void SwingReturn()
	{
		MainCamera.transform.localPosition = new Vector3(0, 3.3f, -29f);
		MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
		MainCamera.fieldOfView = 27f;
		UIRoot.Find("toolbar").gameObject.SetActive(true);
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(true);
		MainGame.Find("AllGameObject/PlayCat/Cat_Swing").gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().EndSwing();
	}

	//滑滑梯动画
	public void GoToSlider()
	{
		MainCamera.transform.localPosition = new Vector3(0f, 4f, -22.5f);
		MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
		MainCamera.fieldOfView = 27f;
		UIRoot.Find("toolbar").gameObject.SetActive(false);
		MainGame.Find("AllGameObject/PlayCat/Cat_Slider").gameObject.SetActive(true);
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().CatStateAnima = 103;
		cat_slider = UnityEngine.GameObject.Find("MainGame").transform.Find("AllGameObject/PlayCat/Cat_Slider").GetComponent<Animator>();
		cat_slider.Play("CatSlider", -1, 0.0f);
		cat_slider.Update(0f);
	}

	//滑滑梯返回
	public void SliderReturn()
	{
		MainCamera.transform.localPosition = new Vector3(0, 3.3f, -29f);
		MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
		MainCamera.fieldOfView = 27f;
		UIRoot.Find("toolbar").gameObject.SetActive(true);
		_GameData.GetComponent<CatController>().box.gameObject.SetActive(true);
		MainGame.Find("AllGameObject/PlayCat/Cat_Slider").gameObject.SetActive(false);
		_GameData.GetComponent<CatController>().CatStateAnima = 0;
		// Ends the slider with the same EndSwing call that the swing uses.
		_GameData.GetComponent<CatController>().EndSwing();
	}

	//由主游戏跳转到我的地盘
	public void GoToMiNiGame()
	{
		// The banner is hidden before the scene changes, and the flag is cleared so it is not
		// hidden twice.
		if (IsBannerAD)
		{
			GamePay.GetInstance().HideBannerAD();
			IsBannerAD = false;
		}
		_GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
		CryptoPrefs.SetInt("cat1_minigame_loading", 0);
		SceneManager.LoadScene("LoadingMini");
		// LoadScene finishes on the next frame, so this loop still runs on the current task
		// objects after the call.
		for (int i = 0; i < cur_tasks.Count; i += 1)
		{
			cur_tasks[i].GetComponent<TaskItem>().IsFinish(2);
		}
	}

	//显示充到19元商品
	public void ShowFristCharge()
	{
		UIRoot.Find("FristCharge").gameObject.SetActive(true);
		_GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
	}

	//显示充到19元商品
	public void CloseFristCharge()
	{
		UIRoot.Find("FristCharge").gameObject.SetActive(false);
		//显示插屏广告
		GamePay.GetInstance().ShowInAD(2);
	}
	//显示充到19元商品
	public void BuyFristCharge()
	{
		GamePay.GetInstance().PayGuoNei(9);
	}

	#region 显示18元礼包
	public void ShowOverflowGift()
	{
		// This panel opens only while the "cat1_overflow_gift" key is missing. The numbered gift
		// panels below open without that check.
		if(!CryptoPrefs.HasKey("cat1_overflow_gift"))
		{
			UIRoot.Find("OverflowGift").gameObject.SetActive(true);
			_GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
		}
	}

	public void CloseOverflowGift()
	{
		UIRoot.Find("OverflowGift").gameObject.SetActive(false);
		//显示插屏广告
		GamePay.GetInstance().ShowInAD(2);
	}
	public void BuyOverflowGift()
	{
		GamePay.GetInstance().PayGuoNei(10);
	}
	#endregion

	#region 管理界面-显示18元礼包
	public void ShowOverflowGift1()
	{
		UIRoot.Find("OverflowGift1").gameObject.SetActive(true);
	}

	public void CloseOverflowGift1()
	{
		UIRoot.Find("OverflowGift1").gameObject.SetActive(false);
		//显示插屏广告
		GamePay.GetInstance().ShowInAD(2);
	}
	public void BuyOverflowGift1()
	{
		GamePay.GetInstance().PayGuoNei(11);
	}
	#endregion

	#region 管理界面-显示18元礼包
	public void ShowOverflowGift2()
	{
		UIRoot.Find("OverflowGift2").gameObject.SetActive(true);
	}

	public void CloseOverflowGift2()
	{
		UIRoot.Find("OverflowGift2").gameObject.SetActive(false);
		//显示插屏广告
		GamePay.GetInstance().ShowInAD(2);
	}
	public void BuyOverflowGift2()
	{
		GamePay.GetInstance().PayGuoNei(12);
	}
	#endregion

	public void ShowRedeemCode()
	{
		UIRoot.Find("RedeemCode").gameObject.SetActive(true);
		_GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
	}
	public void CloseRedeemCode()
	{
		UIRoot.Find("RedeemCode").gameObject.SetActive(false);
	}
	public void SendRedeemCode()
	{
		// The field text is sent as it is, with no trimming or empty check.
		string str_code = UIRoot.Find("RedeemCode/box/InputField").GetComponent<InputField>().text;
		GamePay.GetInstance().SendRedemptionCode(str_code);
	}
}
