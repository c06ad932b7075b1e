/*
 * Runs GameRoot's per-frame logic in one of two modes, chosen by the encrypted preference
 * "cat1_newplay_step". Below 18 it drives a scripted tutorial. Each step value picks a block that
 * forces room panels and CatStates visibility, asks the AnimationController for a want state, and
 * places FingerGuide and GuidePoint over the control to press. The shared GuideStep field selects
 * sub-steps within a step. At 18 or more it runs normal play: idle tracking, level-up and reward
 * handling, the cat's want state, several countdowns, slow decay of the five cat stats, and Escape
 * handling. Both modes then share the stat count-up and the UI fades at the end, which any early
 * return skips.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameRoot : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		// The step is read from CryptoPrefs again in each comparison of this chain, and at most
		// one block runs per frame.
		if(CryptoPrefs.GetInt ("cat1_newplay_step") < 18)
		{
					// Step 0 only shows the first hint and hides the two room panels; nothing here
					// advances the step or GuideStep.
					if(CryptoPrefs.GetInt ("cat1_newplay_step") == 0)
					{
						if(GuideStep == 0)
						{
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(79f,-103f,0f);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(-78f,-17f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(279f,481f);
							if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
							{
								UIRoot.Find("livingroom").gameObject.SetActive(false);
							}
							if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
							{
								UIRoot.Find("sleeproom").gameObject.SetActive(false);
							}
						}
					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 1)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// Step 1 waits for the idle animation, then leaves only CatStates[1]
						// visible and moves to step 2. This is the only step advance made in this
						// method, and the step-2 block runs from the next frame.
						if(_GameData.GetComponent<AnimationController>().isIdle())
						{
							CatStates[0].gameObject.SetActive(false);
							CatStates[1].gameObject.SetActive(true);
							CatStates[2].gameObject.SetActive(false);
							CatStates[3].gameObject.SetActive(false);
							CatStates[4].gameObject.SetActive(false);
							CryptoPrefs.SetInt ("cat1_newplay_step",2);
						}
					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 2)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// These visibility checks repeat every frame, so any toggling of these
						// icons during the step is undone on the next frame.
						if(CatStates[0].gameObject.activeSelf == true)
						{
							CatStates[0].gameObject.SetActive(false);
						}
						if(CatStates[1].gameObject.activeSelf == false)
						{
							CatStates[1].gameObject.SetActive(true);
						}
						if(CatStates[2].gameObject.activeSelf == true)
						{
							CatStates[2].gameObject.SetActive(false);
						}
						if(CatStates[3].gameObject.activeSelf == true)
						{
							CatStates[3].gameObject.SetActive(false);
						}
						if(CatStates[4].gameObject.activeSelf == true)
						{
							CatStates[4].gameObject.SetActive(false);
						}
						FingerGuide.gameObject.SetActive(true);
						FingerGuide.transform.localPosition = new Vector3(58f,350f,0f);
						GuidePoint.gameObject.SetActive(true);
						GuidePoint.transform.localPosition = new Vector3(-45f,425f,0f);
						GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);
						// The want state is requested on every frame while step 2 lasts, not once.
						_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wanteat);


					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 3)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// GuideStep 0 is a one-time setup: it zeroes "cat1_items_10", enters the
						// eating room only if Rooms[1] is not already active, and sets GuideStep
						// to 1 so the setup is not repeated. Sub-steps 1 to 3 only move the hint.
						if(GuideStep == 0)
						{
							if(CatStates[0].gameObject.activeSelf == true)
							{
								CatStates[0].gameObject.SetActive(false);
							}
							if(CatStates[1].gameObject.activeSelf == false)
							{
								CatStates[1].gameObject.SetActive(true);
							}
							if(CatStates[2].gameObject.activeSelf == true)
							{
								CatStates[2].gameObject.SetActive(false);
							}
							if(CatStates[3].gameObject.activeSelf == true)
							{
								CatStates[3].gameObject.SetActive(false);
							}
							if(CatStates[4].gameObject.activeSelf == true)
							{
								CatStates[4].gameObject.SetActive(false);
							}
							CryptoPrefs.SetInt ("cat1_items_10",0);
							if(! Rooms[1].gameObject.activeSelf)
							{
								GoToEatingRoom();
								ShowSelectState(1);
							}
							GuideStep = 1;
							_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wanteat);
						}
						else if(GuideStep == 1)
						{
							// This method never raises GuideStep past 1 in step 3.
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(885f,166f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(776f,273f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);
						}
						else if(GuideStep == 2)
						{
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(-170f,26f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(-295f,151f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);


						}
						else if(GuideStep == 3)
						{
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(734f,479f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,-90f,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(857f,438f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);

						}
					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 4)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						if(CatStates[0].gameObject.activeSelf == true)
						{
							CatStates[0].gameObject.SetActive(false);
						}
						if(CatStates[1].gameObject.activeSelf == false)
						{
							CatStates[1].gameObject.SetActive(true);
						}
						if(CatStates[2].gameObject.activeSelf == true)
						{
							CatStates[2].gameObject.SetActive(false);
						}
						if(CatStates[3].gameObject.activeSelf == true)
						{
							CatStates[3].gameObject.SetActive(false);
						}
						if(CatStates[4].gameObject.activeSelf == true)
						{
							CatStates[4].gameObject.SetActive(false);
						}
						// Step 4 repeats step 3's room entry on every frame instead of once behind
						// GuideStep. The Rooms[1] check keeps GoToEatingRoom from running again
						// once the room is active.
						if(! Rooms[1].gameObject.activeSelf)
						{
							GoToEatingRoom();
							ShowSelectState(1);
						}
						_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wanteat);
						FingerGuide.gameObject.SetActive(true);
						FingerGuide.transform.localPosition = new Vector3(899f,147f,0f);
						FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
						GuidePoint.gameObject.SetActive(true);
						GuidePoint.transform.localPosition = new Vector3(783f,278f,0f);
						GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);

					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 5)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// Nothing in step 5 changes until CatController reports CatStateAnima 0;
						// until then the icons and hint stay as they were.
						if(_GameData.GetComponent<CatController>().CatStateAnima == 0)
						{
							if(CatStates[0].gameObject.activeSelf == true)
							{
								CatStates[0].gameObject.SetActive(false);
							}
							if(CatStates[1].gameObject.activeSelf == false)
							{
								CatStates[1].gameObject.SetActive(true);
							}
							if(CatStates[2].gameObject.activeSelf == true)
							{
								CatStates[2].gameObject.SetActive(false);
							}
							if(CatStates[3].gameObject.activeSelf == true)
							{
								CatStates[3].gameObject.SetActive(false);
							}
							if(CatStates[4].gameObject.activeSelf == false)
							{
								CatStates[4].gameObject.SetActive(true);
							}
							 _GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wanttowc);
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(244f,345f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(131f,438f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);

						}

					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 6)
					{
						// The Rooms[3] check makes GoToWcRoom and ShowSelectState(2) run only
						// while the WC room is inactive. Steps 7 and 8 use the same guard.
						if(! Rooms[3].gameObject.activeSelf)
						{
							GoToWcRoom();
							ShowSelectState(2);
						}
						if(CatStates[0].gameObject.activeSelf == true)
						{
							CatStates[0].gameObject.SetActive(false);
						}
						if(CatStates[1].gameObject.activeSelf == false)
						{
							CatStates[1].gameObject.SetActive(true);
						}
						if(CatStates[2].gameObject.activeSelf == true)
						{
							CatStates[2].gameObject.SetActive(false);
						}
						if(CatStates[3].gameObject.activeSelf == true)
						{
							CatStates[3].gameObject.SetActive(false);
						}
						if(CatStates[4].gameObject.activeSelf == false)
						{
							CatStates[4].gameObject.SetActive(true);
						}
						_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wanttowc);
						FingerGuide.gameObject.SetActive(true);
						FingerGuide.transform.localPosition = new Vector3(497f,-5f,0f);
						FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
						GuidePoint.gameObject.SetActive(true);
						GuidePoint.transform.localPosition = new Vector3(405f,62f,0f);
						GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(350f,350f);

					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 7)
					{
						if(! Rooms[3].gameObject.activeSelf)
						{
							GoToWcRoom();
							ShowSelectState(2);
						}
						if(CatStates[0].gameObject.activeSelf == true)
						{
							CatStates[0].gameObject.SetActive(false);
						}
						if(CatStates[1].gameObject.activeSelf == false)
						{
							CatStates[1].gameObject.SetActive(true);
						}
						if(CatStates[2].gameObject.activeSelf == true)
						{
							CatStates[2].gameObject.SetActive(false);
						}
						if(CatStates[3].gameObject.activeSelf == true)
						{
							CatStates[3].gameObject.SetActive(false);
						}
						if(CatStates[4].gameObject.activeSelf == false)
						{
							CatStates[4].gameObject.SetActive(true);
						}
						// CatStates[3] is hidden above and shown again here when CatStateAnima is
						// 0. Both calls land in the same frame, so it ends visible only in that
						// case, together with the bath want state and hint.
						if(_GameData.GetComponent<CatController>().CatStateAnima == 0)
						{
							if(CatStates[3].gameObject.activeSelf == false)
							{
								CatStates[3].gameObject.SetActive(true);
							}

							_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wantbatch);
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(-372f,-130f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(-465f,-39f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(800f,350f);

						}

					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 8)
					{
						// Entering the WC room in step 8 also sets up the bath: GoToBathtub,
						// hiding "cangying", ClearAllPaoPao, showing bathecat and hiding box. All
						// of it runs only while Rooms[3] is inactive, so it is not repeated while
						// the room stays open.
						if(! Rooms[3].gameObject.activeSelf)
						{
							GoToWcRoom();
							ShowSelectState(2);
							GoToBathtub();
							MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
							_GameData.GetComponent<CatController>().ClearAllPaoPao();
							_GameData.GetComponent<CatController>().bathecat.gameObject.SetActive(true);
							_GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
					}
						// The bath hints advance only while CatStateAnima is 30, driven by
						// PaoPaoCount through GuideStep 0 to 3.
						if(_GameData.GetComponent<CatController>().CatStateAnima == 30)
						{
							if(GuideStep == 0)
							{
								FingerGuide.gameObject.SetActive(true);
								FingerGuide.transform.localPosition = new Vector3(569f,-32f,0f);
								FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
								GuidePoint.gameObject.SetActive(true);
								GuidePoint.transform.localPosition = new Vector3(465f,95f,0f);
								GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f,300f);
								UIRoot.Find("Guides/BG").gameObject.SetActive(false);
								UIRoot.Find("Guides/BatheBg").gameObject.SetActive(true);
								UIRoot.Find("Guides/LinYuBg").gameObject.SetActive(false);
								UIRoot.Find("Guides/LinYuBg2").gameObject.SetActive(false);
								// As soon as PaoPaoCount is positive, the first hint hides and
								// GuideStep becomes 1.
								if(PaoPaoCount > 0)
								{
									FingerGuide.gameObject.SetActive(false);
									GuidePoint.gameObject.SetActive(false);
									GuideStep = 1;
								}

							}
							else if(GuideStep == 1)
							{
								// GuideStep 1 waits for a count of at least 50. At 50 the LinYuBg
								// backgrounds and a new hint appear, and GuideStep becomes 2.
								if(PaoPaoCount > 49)
								{
									
									FingerGuide.gameObject.SetActive(true);
									FingerGuide.transform.localPosition = new Vector3(22f,276f,0f);
									FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
									GuidePoint.gameObject.SetActive(true);
									GuidePoint.transform.localPosition = new Vector3(-100f,388f,0f);
									GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f,300f);
									UIRoot.Find("Guides/BG").gameObject.SetActive(false);
									UIRoot.Find("Guides/BatheBg").gameObject.SetActive(false);
									UIRoot.Find("Guides/LinYuBg").gameObject.SetActive(true);
									UIRoot.Find("Guides/LinYuBg2").gameObject.SetActive(true);
									GuideStep = 2;
								}
							}
							else if(GuideStep == 2)
							{
								// In GuideStep 2 the count decides what happens. From 6 to 49 the
								// hint is hidden; at 50 or more the GuideStep 1 hint is left in
								// place. At 5 or fewer the last hint appears with BG and GuideStep
								// moves to 3. For example, a count of 30 hides the hint, while 4
								// ends the sequence.
								if(PaoPaoCount > 5)
								{
									if(PaoPaoCount < 50)
									{
										FingerGuide.gameObject.SetActive(false);
										GuidePoint.gameObject.SetActive(false);
									}
								}
								else
								{
									FingerGuide.gameObject.SetActive(true);
									FingerGuide.transform.localPosition = new Vector3(-699f,334f,0f);
									FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
									GuidePoint.gameObject.SetActive(true);
									GuidePoint.transform.localPosition = new Vector3(-807f,388f,0f);
									GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f,300f);
									UIRoot.Find("Guides/BG").gameObject.SetActive(true);
									UIRoot.Find("Guides/BatheBg").gameObject.SetActive(false);
									UIRoot.Find("Guides/LinYuBg").gameObject.SetActive(false);
									UIRoot.Find("Guides/LinYuBg2").gameObject.SetActive(false);

									GuideStep = 3;


								}
							}
						}
					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 9)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// Step 9 waits until CatStateAnima is 0 and the animation is idle. From
						// then on CatStates[1] to [4] are shown, [0] is hidden, and the sleep want
						// is requested every frame.
						if(_GameData.GetComponent<CatController>().CatStateAnima == 0 && _GameData.GetComponent<AnimationController>().isIdle())
						{
							if(CatStates[0].gameObject.activeSelf == true)
							{
								CatStates[0].gameObject.SetActive(false);
							}
							if(CatStates[1].gameObject.activeSelf == false)
							{
								CatStates[1].gameObject.SetActive(true);
							}
							if(CatStates[2].gameObject.activeSelf == false)
							{
								CatStates[2].gameObject.SetActive(true);
							}
							if(CatStates[3].gameObject.activeSelf == false)
							{
								CatStates[3].gameObject.SetActive(true);
							}
							if(CatStates[4].gameObject.activeSelf == false)
							{
								CatStates[4].gameObject.SetActive(true);
							}
							_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wantsleep);
							ShowSelectState(4);

							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(582f,334f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(470f,442f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);


						}

					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 10)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// GuideStep 0 of step 10 enters the sleep room only when Rooms[2] is
						// inactive, calling ShowSelectState(4) before GoToSleepRoom.
						if(GuideStep == 0)
						{
							if(! Rooms[2].gameObject.activeSelf)
							{
								ShowSelectState(4);
								GoToSleepRoom();
							}
							if(CatStates[0].gameObject.activeSelf == true)
							{
								CatStates[0].gameObject.SetActive(false);
							}
							if(CatStates[1].gameObject.activeSelf == false)
							{
								CatStates[1].gameObject.SetActive(true);
							}
							if(CatStates[2].gameObject.activeSelf == false)
							{
								CatStates[2].gameObject.SetActive(true);
							}
							if(CatStates[3].gameObject.activeSelf == false)
							{
								CatStates[3].gameObject.SetActive(true);
							}
							if(CatStates[4].gameObject.activeSelf == false)
							{
								CatStates[4].gameObject.SetActive(true);
							}
							_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wantsleep);
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(-560f,-7f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(-672f,78f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f,300f);
						}
						else if(GuideStep == 1)
						{
							// Returning here leaves Update before the count-up and fade code at
							// the end, so those pause until the "sleepidle" state is on. After
							// that, potion1 and the hint are shown.
							if(! _GameData.GetComponent<AnimationController>().isStateOn("sleepidle")) return;
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(683f,-301f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,180f,0);
							UIRoot.Find("Guides/potion1").gameObject.SetActive(true);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(782f,-366f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f,300f);
						}
					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 11)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						// Unlike step 10, ShowSelectState(4) is also called on every frame below,
						// whatever the room check found.
						if(! Rooms[2].gameObject.activeSelf)
						{
							ShowSelectState(4);
							GoToSleepRoom();
						}
						ShowSelectState(4);
						_GameData.GetComponent<AnimationController>().GoToSpecialState((int)wantType.wantplay);
						// All five icons are switched on together, but only when CatStates[0] is
						// off. If [0] is already on, the others are left as they are.
						if(CatStates[0].gameObject.activeSelf == false)
						{
							CatStates[0].gameObject.SetActive(true);
							CatStates[1].gameObject.SetActive(true);
							CatStates[2].gameObject.SetActive(true);
							CatStates[3].gameObject.SetActive(true);
							CatStates[4].gameObject.SetActive(true);
						}

						FingerGuide.gameObject.SetActive(true);
						FingerGuide.transform.localPosition = new Vector3(-80f,333f,0f);
						FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
						GuidePoint.gameObject.SetActive(true);
						GuidePoint.transform.localPosition = new Vector3(-223f,436f,0f);
						GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);


					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 12)
					{
						if(UIRoot.Find("livingroom").gameObject.activeSelf == true)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(false);
						}
						if(UIRoot.Find("sleeproom").gameObject.activeSelf == true)
						{
							UIRoot.Find("sleeproom").gameObject.SetActive(false);
						}
						if(GuideStep == 0)
						{
							// While CatStateAnima is 100, Update returns here and skips the fades
							// below. Otherwise "cat1_items_53" is set to 1 on every frame of this
							// sub-step.
							if(_GameData.GetComponent<CatController>().CatStateAnima == 100)
							{
								return;
							}
							CryptoPrefs.SetInt("cat1_items_53",1);
							ShowSelectState(0);
							FingerGuide.gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(-596f,38f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(-742f,302f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(400f,800f);


						}
						else if(GuideStep == 1)
						{
							FingerGuide.transform.localPosition = new Vector3(885f,177f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							FingerGuide.gameObject.SetActive(true);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(789f,276f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(200f,200f);


						}
						else if(GuideStep == 2)
						{

							// The GuideStep 2 hint is placed only while the ball's Collider is
							// enabled; once it is disabled, nothing here changes the hint.
							if(_GameData.GetComponent<CatController>().ball.GetComponent<Collider>().enabled)
							{
								FingerGuide.gameObject.SetActive(true);
								FingerGuide.transform.localPosition = new Vector3(460f,-260f,0f);
								FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
								GuidePoint.gameObject.SetActive(true);
								GuidePoint.transform.localPosition = new Vector3(355f,-176f,0f);
								GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(300f,300f);
								UIRoot.Find("Guides/BG").gameObject.SetActive(false);
							}
						}
						else if(GuideStep == 3)
						{
							// GuideStep 3 waits for CatStateAnima 0 before showing its hint and
							// BG.
							if(_GameData.GetComponent<CatController>().CatStateAnima == 0)
							{
								FingerGuide.gameObject.SetActive(true);
								FingerGuide.transform.localPosition = new Vector3(-703f,338f,0f);
								FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
								GuidePoint.gameObject.SetActive(true);
								GuidePoint.transform.localPosition = new Vector3(-832f,417f,0f);
								GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(250f,250f);
								UIRoot.Find("Guides/BG").gameObject.SetActive(true);
							}
						}
					}
					else if(CryptoPrefs.GetInt ("cat1_newplay_step") == 13)
					{
						// Step 13 is the only tutorial step that shows the living room panel.
						if(UIRoot.Find("livingroom").gameObject.activeSelf == false)
						{
							UIRoot.Find("livingroom").gameObject.SetActive(true);
						}
						// GuideStep 0 runs once. It hides the hints, calls GotTimeReward, sets
						// GuideStep to 1 and schedules GuideIntAdd by name after one second with
						// MonoBehaviour.Invoke. GuideStep 1 has no branch, so the frames in
						// between do nothing here.
						if(GuideStep == 0)
						{
							FingerGuide.gameObject.SetActive(false);
							GuidePoint.gameObject.SetActive(false);
							UIRoot.Find("Guides/BG").gameObject.SetActive(false);
							GotTimeReward();
							GuideStep = 1;
							Invoke("GuideIntAdd",1.0f);
						}
						else if(GuideStep == 2)
						{
							// CatStateAnima is forced to 11 on every frame of GuideStep 2.
							_GameData.GetComponent<CatController>().CatStateAnima = 11;
							FingerGuide.gameObject.SetActive(true);
							UIRoot.Find("Guides/BG").gameObject.SetActive(true);
							FingerGuide.transform.localPosition = new Vector3(55f,-295f,0f);
							FingerGuide.transform.localRotation = new Quaternion(0,0,0,0);
							GuidePoint.gameObject.SetActive(true);
							GuidePoint.transform.localPosition = new Vector3(-86f,-213f,0f);
							GuidePoint.GetComponent<RectTransform>().sizeDelta = new Vector2(400f,400f);
						}
					}
					else
					{
						// Step values 14 to 17, and negative ones, land here, and hiding the
						// Guides root removes every tutorial overlay.
						UIRoot.Find("Guides").gameObject.SetActive(false);
					}
		}
		else
        {		
				//新手引导完毕
				if(Input.anyKeyDown)
				{
					// Any key or button press restarts both idle counters.
					idle_time = 0f;
					idle_ad_time = 0f;
				}
				else
				{
					// idle_time grows only while the cat is idle outside room 4. It is not reset
					// when the cat stops being idle, so idle time adds up across pauses until a
					// key press or the camera animation.
					if(_GameData.GetComponent<AnimationController>().isIdle() && roomid!= 4)
					{
						// After 15 seconds of added-up idle time, the cat is set to CatStateAnima
						// 103 and plays "GoToCamera", and the count starts again from 0.
						idle_time += Time.deltaTime;
						if(idle_time >= 15f)
						{
							_GameData.GetComponent<CatController>().CatStateAnima = 103;
							_GameData.GetComponent<AnimationController>().play("GoToCamera");
							idle_time = 0;
						}
					}
					// The ad call fires once idle_ad_time reaches 30, then the counter restarts.
					if(idle_ad_time >= 30f)
					{
						GamePay.GetInstance().ShowInAD(2);
						idle_ad_time = 0f;
					}
				}

				// This block runs only while CatStateAnima is 0, and its first two checks can end
				// the frame.
				if(_GameData.GetComponent<CatController>().CatStateAnima == 0)
				{
					// A pending level-up comes before everything else. It plays "Action41", shows
					// the reward effect for the item and count in Res.PropertyInfos[cat_level],
					// and sets the LevelUp state. It then returns, skipping the timers, stat
					// decay, Escape handling and fades for this frame. The flag is cleared so the
					// level-up plays once.
					if(LevelUpAnima)
					{
						_GameData.GetComponent<AnimationController>().play("Action41");
						_GameData.GetComponent<ShowEffect>().ShowEffects(0, Res.PropertyInfos[cat_level].ItemId, Res.PropertyInfos[cat_level].RewardCount);
						_GameData.GetComponent<CatController>().CatStateAnima = (int)catstateanima_enum.LevelUp;
						LevelUpAnima = false;
						return;
					}
					// The time reward is granted only in room 0, and only while the SignReward
					// panel is closed. A refusal keeps timereward_canget set and the frame goes on.
					if(timereward_canget && roomid == 0 && !UIRoot.Find("SignReward").gameObject.activeSelf)
					{
						GotTimeReward();
						// A granted reward ends the frame here.
						if(!timereward_canget) return;
					}
					// FinishTaskShow works as a one-shot flag: ShowTask runs only when
					// AllGameObject is active and the cat is idle, and the flag is then reset to
					// 0.
					if(FinishTaskShow == 1 && MainGame.Find("AllGameObject").gameObject.activeSelf && _GameData.GetComponent<AnimationController>().isIdle())
					{
						ShowTask();
						FinishTaskShow = 0;
					}
					// Later assignments override earlier ones, so priority from lowest to highest
					// is play, sleep, eat, bathe, toilet, and 0 means no stat is below 20. For
					// example, eat 10 and sleep 5 give wanteat, because eat is checked after
					// sleep. The result is sent on every such frame outside room 4.
					if(roomid != 4)
					{
						cat_want_state = 0;
						if(cat_play_value < 20) cat_want_state = (int)wantType.wantplay;
						if(cat_sleep_value < 20) cat_want_state = (int)wantType.wantsleep;
						if(cat_eat_value < 20) cat_want_state = (int)wantType.wanteat;
						if(cat_bathe_value < 20) cat_want_state = (int)wantType.wantbatch;
						if(cat_shit_value < 20) cat_want_state = (int)wantType.wanttowc;
						_GameData.GetComponent<AnimationController>().GoToSpecialState(cat_want_state);
					}

				}
				
				//倒计时
				if(timetasks > 0)
				{
					// When timetasks is at or below zero, draw_tasks runs, the task timestamp
					// is saved and online_task sets the countdown to the next 04:00 again.
					timetasks -= Time.deltaTime;
				}
				else
				{
					draw_tasks();
					CryptoPrefs.SetInt("cat1_task_time",DateTimeToStamp(System.DateTime.Now));
					online_task();
				}
				if(!timereward_canget)
				{
					// Each time del_reward_time runs out, cur_timereward loses one second. Since
					// del_reward_time falls by the frame time from 1.0, the reward clock drops
					// about one second per real second. At zero, timereward_canget becomes true
					// and the countdown stops.
					if(cur_timereward.TotalSeconds > 0)
					{
						if(del_reward_time > 0 && cur_timereward.TotalSeconds > 0)
						{
							del_reward_time -= Time.deltaTime;
						}
						else
						{
							del_reward_time = 1.0f;
							cur_timereward = cur_timereward - new System.TimeSpan(0,0,1);
						}
					}
					else
					{
						timereward_canget = true;
					}
				}
				
				// Each stat timer falls at del_x/60 per second, so a stat loses one point every
				// 60/del_x seconds. For example, del_play 2 costs one play point every 30 seconds.
				// At 0 the stat drops by one and the timer restarts at 1. A timer at 2 or above
				// counts the other way: the stat rises by one and the timer restarts at 1. Eat,
				// bathe, shit and sleep follow the same pattern below.
				if(del_play_time > 0 && del_play_time < 2)
				{
					del_play_time -= del_play/60f * Time.deltaTime;
				}
				else if(del_play_time <= 0)
				{
					del_play_time = 1.0f;
					Cat_Play_Value --;
				}
				else
				{
					del_play_time = 1.0f;
					Cat_Play_Value ++;
				}
				
				if(del_eat_time > 0 && del_eat_time < 2)
				{
					del_eat_time -= del_eat/60f * Time.deltaTime;
				}
				else if(del_eat_time <= 0)
				{
					del_eat_time = 1.0f;
					Cat_Eat_Value --;
				}
				else
				{
					del_eat_time = 1.0f;
					Cat_Eat_Value ++;
				}
				
				if(del_bathe_time > 0 && del_bathe_time < 2)
				{
					del_bathe_time -= del_bathe/60f * Time.deltaTime;
				}
				else if(del_bathe_time <= 0)
				{
					del_bathe_time = 1.0f;
					Cat_Bathe_Value --;
				}
				else
				{
					del_bathe_time = 1.0f;
					Cat_Bathe_Value ++;
				}
				
				if(del_shit_time > 0 && del_shit_time < 2)
				{
					del_shit_time -= del_shit/60f * Time.deltaTime;
				}
				else if(del_shit_time <= 0)
				{
					del_shit_time = 1.0f;
					Cat_Shit_Value --;
				}
				else
				{
					del_shit_time = 1.0f;
					Cat_Shit_Value ++;
				}
				
				if(del_sleep_time > 0 && del_sleep_time < 2)
				{
					del_sleep_time -= del_sleep/60f * Time.deltaTime;
				}
				else if(del_sleep_time <= 0)
				{
					del_sleep_time = 1.0f;
					Cat_Sleep_Value --;
				}
				else
				{
					del_sleep_time = 1.0f;
					Cat_Sleep_Value ++;
				}
				
				// The current time is saved as "cat1_offline_time" every 60 seconds of play;
				// frames ended by an early return do not count down.
				if(del_offline_time > 0)
				{
					del_offline_time -= Time.deltaTime;
				}
				else 
				{
					del_offline_time = 60f;
					CryptoPrefs.SetInt("cat1_offline_time",DateTimeToStamp(System.DateTime.Now));
				}
			
			// Escape is handled only after the tutorial, and it always plays sound 70 first. If
			// LittleGame is open, it closes it through CloseSignReward and restarts music 0. If
			// Jigsaw is open, it backs out with ShowLittleGameReturn. Otherwise it calls GamePay's
			// appquit.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				_GameData.GetComponent<AudioController>().PlayGameSound(70,5f,false);
				if(UIRoot.Find("LittleGame").gameObject.activeSelf == true)
				{
					CloseSignReward();
					_GameData.GetComponent<AudioController>().PlayMusic(0,1f);
				}
				else if(UIRoot.Find("Jigsaw").gameObject.activeSelf == true)
				{
					ShowLittleGameReturn();
				}
				else if(UIRoot.Find("LittleGame").gameObject.activeSelf != true && UIRoot.Find("Jigsaw").gameObject.activeSelf != true)
				{
					GamePay.GetInstance().appquit();
				}
				
			}
		}


		// The count-up runs in both modes. changeintime falls by 40 per second, so after each
		// reset to 1.0 the next step comes about 25 ms later. Each step raises old_value by one
		// and adds a point to the stat picked by changevaluetype (1 play, 2 eat, 3 shit, 4 sleep,
		// 5 bathe; other values change no stat). For example, old_value 0 and now_value 5 add five
		// points in about an eighth of a second.
		if(now_value > 0) 
		{
			if(old_value != now_value)
			{
				changeintime -= Time.deltaTime * 40f;
				
				if(changeintime < 0)
				{
					old_value ++;
					switch(changevaluetype)
					{
						// Only the play type also shows the "playroom/play/effect" object during
						// the count-up.
						case 1:
							Cat_Play_Value ++;
							UIRoot.Find("playroom/play/effect").gameObject.SetActive(true);
							break;
						case 2:
							Cat_Eat_Value ++;
							break;
						case 3:
							Cat_Shit_Value ++;
							break;
						case 4:
							Cat_Sleep_Value ++;
							break;
						case 5:
							Cat_Bathe_Value ++;
							break;
					}
					changeintime = 1.0f;
					
				}
			}
			else 
			{
				// When old_value reaches now_value, both are cleared along with the type and the
				// play effect is hidden, which ends the count-up.
				old_value = now_value = 0;
				changevaluetype = 0;
				UIRoot.Find("playroom/play/effect").gameObject.SetActive(false);
			}
		}
		
		
		//IsGotItemFinish
		if(IsGotItemFinish)
		{
			// The GotIt panel fades in at 3 alpha per second, reaching full in about a third of a
			// second, and fades out at 1 per second.
			GotItGameObject.GetComponent<CanvasGroup>().alpha += 3f * Time.deltaTime; 

		}
		else 
		{
			GotItGameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime; 
		}
		
		// Each of the five stat texts fades in or out at 1 alpha per second, following its own
		// show flag, on every frame that gets this far in either mode.
		if(show_play_text)
		{
			play_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime; 
		}
		else
		{
			play_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime; 
		}
		if(show_eat_text)
		{
			eat_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime; 
		}
		else
		{
			eat_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime; 
		}
		if(show_sleep_text)
		{
			sleep_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime; 
		}
		else
		{
			sleep_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime; 
		}
		if(show_bathe_text)
		{
			bathe_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime; 
		}
		else
		{
			bathe_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime; 
		}
		if(show_shit_text)
		{
			shit_text.gameObject.GetComponent<CanvasGroup>().alpha += 1f * Time.deltaTime; 
		}
		else
		{
			shit_text.gameObject.GetComponent<CanvasGroup>().alpha -= 1f * Time.deltaTime; 
		}
		

		
	}
	
	
}
