/*
 * Moves the view between the kitchen, sleeping room, washroom, bathtub and play room, and keeps
 * the cat's five care stats (play, eat, sleep, bathe, shit) plus experience. Each room method
 * builds its room prefab on the first visit, then sets the camera, switches UI panels and places
 * the cat through CatController; roomid records the current room so repeat calls return early. The
 * stat properties clamp values to 0..100, turn any gain into experience through Cat_Exp_Value,
 * refresh the HUD through set_state_value and save the value with CryptoPrefs. Delayed follow-ups
 * are scheduled with Invoke and a method-name string, so those methods must keep their names.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameRoot : MonoBehaviour
{
    public void GoToEatingRoom()
    {
        // roomid 1 is the kitchen; returning early keeps the camera and cat from being placed
        // again while already there.
        if (roomid == 1)
            return;

        // The kitchen prefab is loaded from Resources only while this flag is false, so later
        // visits reuse the instance already in the scene.
        if (FristGoToEatingRoom == false)
        {
            GameObject root = Instantiate(Resources.Load("GameLoad/chufang")) as GameObject;
            root.transform.SetParent(MainGame.Find("AllGameObject/eat_room"));
            // Instantiate gives the copy a "(Clone)" suffix; renaming it keeps scene paths that
            // contain "chufang" resolvable.
            root.name = "chufang";
            root.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            root.transform.localPosition = new Vector3(0, 0, 0);
            root.transform.localRotation = new Quaternion(0, 0, 0, 0);

            // Runs once, right after the kitchen prefab has been parented into the scene.
            SyncFoodItems();

            FristGoToEatingRoom = true;
        }

        SelectRoom(1);
        roomid = 1;
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        MainCamera.transform.localPosition = new Vector3(0.08f, 1.02f, -4.03f);
        MainCamera.transform.localEulerAngles = new Vector3(6.54f, 0.0f, 0.0f);
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().bathecat.SetActive(false);
        MainCamera.fieldOfView = 27f;
        // roomid was set to 1 just above, so this shows ToolBars[1]; ToolBars needs an entry for
        // every id passed here.
        SelectToolBar(roomid);
        UIRoot.Find("playroom").gameObject.SetActive(false);

        // Arguments are the cat's position, Euler rotation and scale for this room; each room
        // passes its own set, for example scale 2.8 in the washroom and 4 in the play room.
        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(0.11f, 0.0f, -0.45f), new Vector3(0.0f, 180f, 0.0f), new Vector3(1.5f, 1.5f, 1.5f));
    }

    public void GoToWcRoom()
    {
        // roomid 3 is the washroom. GoToBathtub sets roomid to 30, so coming back from the bathtub
        // passes this guard and the room is fully reset.
        if (roomid == 3)
            return;

        if (FristGoToWCRoom == false)
        {
            GameObject root = Instantiate(Resources.Load("GameLoad/weishengjian")) as GameObject;
            root.transform.SetParent(MainGame.Find("AllGameObject/bath_room"));
            // The path lookups below contain "weishengjian" and would not match the default
            // "(Clone)" name.
            root.name = "weishengjian";
            root.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            root.transform.localPosition = new Vector3(0, 0, 0);
            root.transform.localRotation = new Quaternion(0, 0, 0, 0);

            // The door object and the open and closed door transforms are handed to CatController
            // only here, on the first washroom visit.
            _GameData.GetComponent<CatController>().wc_door = MainGame.transform.Find("AllGameObject/bath_room/weishengjian/wc_door").gameObject;
            wc_water_uv = MainGame.Find("AllGameObject/bath_room/weishengjian/Cylinder001").gameObject;
            _GameData.GetComponent<CatController>().wc_door_close = MainGame.transform.Find("AllGameObject/bath_room/weishengjian/wc_door_close");
            _GameData.GetComponent<CatController>().wc_door_open = MainGame.transform.Find("AllGameObject/bath_room/weishengjian/wc_door_open");

            FristGoToWCRoom = true;
        }

        SelectRoom(3);
        MainCamera.transform.localPosition = new Vector3(-0.83f, 3.11f, -12f);
        MainCamera.transform.localEulerAngles = new Vector3(10.45f, 358f, 0f);
        MainCamera.fieldOfView = 16.5f;
        roomid = 3;
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().bathecat.SetActive(false);
        // The water object is hidden on every entry, not just the first.
        wc_water_uv.gameObject.SetActive(false);
        _GameData.GetComponent<AudioController>().SoundStop();

        // Entering the washroom leaves bathtub mode: soap and shower colliders off, shower hidden,
        // door clickable again. GoToBathtub sets the opposite.
        Rooms[3].transform.Find("weishengjian/zaojin").GetComponent<Collider>().enabled = false;
        Rooms[3].transform.Find("weishengjian/huasa").GetComponent<Collider>().enabled = false;
        Rooms[3].transform.Find("weishengjian/huasa").gameObject.SetActive(false);
        Rooms[3].transform.Find("weishengjian/wc_door").GetComponent<Collider>().enabled = true;
        UIRoot.Find("batheroom").gameObject.SetActive(false);
        ManagerUI(0);
        // CatStateAnima 30 is the bathing state set by GoToBathtub. Leaving the bathtub this way
        // plays "endbathe", shows shuaishui, and after 3 seconds EndBatheToWC clears the state.
        if (_GameData.GetComponent<CatController>().CatStateAnima == 30)
        {
            UI_Interface[0].gameObject.SetActive(true);
            _GameData.GetComponent<AnimationController>().play("endbathe");
            MainGame.Find("AllGameObject/Cat/shuaishui").gameObject.SetActive(true);
            Invoke("EndBatheToWC", 3.0f);
        }

        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(-1.11f, 0.0f, -1.06f), new Vector3(0.0f, 180f, 0.0f), new Vector3(2.8f, 2.8f, 2.8f));
    }

    /// <summary>
    /// Same as GoToWcRoom, plus a single GamePay MyShowToast call guarded by IsBannerAD; the play
    /// room and bathtub clear that flag again when they hide the banner.
    /// </summary>
    public void BatheToWC()
    {
        GoToWcRoom();
        if (IsBannerAD == false)
        {
            GamePay.GetInstance().MyShowToast();
            IsBannerAD = true;
        }
    }

    void EndBatheToWC() 
    {
        // Resets the bathing state 30 that led to this call being scheduled, hides the effect
        // object and clears the animation special state.
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        MainGame.Find("AllGameObject/Cat/shuaishui").gameObject.SetActive(false);
        EndSpecialState();
    }

    public void GoToSleepRoom()
    {
        // roomid 2 is the sleeping room.
        if (roomid == 2)
            return;

        if (FristGoToSleepRoom == false)
        {
            GameObject root = Instantiate(Resources.Load("GameLoad/woshi")) as GameObject;
            root.transform.SetParent(MainGame.Find("AllGameObject/sleep_room"));
            root.name = "woshi";
            root.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            root.transform.localPosition = new Vector3(0, 0, 0);
            root.transform.localRotation = new Quaternion(0, 0, 0, 0);

            FristGoToSleepRoom = true;
        }

        // The wardrobe marker yiguitt appears only while the key cat1_yigui_tt is absent and the
        // stored cat1_newplay_step is above 20.
        if(!CryptoPrefs.HasKey("cat1_yigui_tt") && CryptoPrefs.GetInt("cat1_newplay_step", 0)>20)
            MainGame.Find("AllGameObject/sleep_room/woshi/woshi_yigui01/yiguitt").gameObject.SetActive(true);

        SelectRoom(2);
        roomid = 2;
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        // Unlike the other rooms, the sleeproom panel is switched on here.
        UIRoot.Find("sleeproom").gameObject.SetActive(true);
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().bathecat.SetActive(false);
        MainCamera.transform.localPosition = new Vector3(2.33f, 1.32f, -2.4f);
        MainCamera.transform.localEulerAngles = new Vector3(12.68f, 323.5f, 0.0f);
        MainCamera.fieldOfView = 27f;
        UIRoot.Find("playroom").gameObject.SetActive(false);

        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(0.39f, 0.0f, 0.3f), new Vector3(0.0f, 145f, 0.0f), new Vector3(1.4f, 1.4f, 1.4f));
    }

    /// <summary>
    /// Scheduled with Invoke after special animations so the AnimationController returns to state
    /// 0.
    /// </summary>
    void EndSpecialState(){
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }

    public void CloseHint()
    {
        UIRoot.Find("Hint").gameObject.SetActive(false);
    }

    /// <summary>
    /// Gate for the play room: with sleep below 20 the cat refuses and a hint appears; otherwise
    /// the door opens and the room switch happens in WaitGoToPlayRoom one second later.
    /// </summary>
    public void GoToPlayRoom()
    {
        // A sleep value of 19 is refused; 20 or more lets the cat go.
        if (Cat_Sleep_Value < 20)
        {
            _GameData.GetComponent<AnimationController>().play("nottoeat");

            MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
            // After 4 seconds the special state set by the "nottoeat" animation is reset.
            Invoke("EndSpecialState", 4.0f);

            UIRoot.Find("Hint").gameObject.SetActive(true);

            _GameData.GetComponent<CatController>().CatStateAnima = 0;
            // The hint name follows the stored player_cat1_catid: 0 and 1 pick their own names,
            // and any other value picks the third. The second line points to the energy potion.
            if (IsChinese)
            {
                if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 0)
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "茉莉累了";
                else if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 1)
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "贝拉累了";
                else
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "克洛伊累了";
                UIRoot.Find("Hint/wantplay/Text2").GetComponent<Text>().text = "来一瓶能量药水吧！";
            }
            else
            {
                if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 0)
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "Molly is tired";
                else if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 1)
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "Bella is tired";
                else
                    UIRoot.Find("Hint/wantplay/Text").GetComponent<Text>().text = "Chloe is tired";

                UIRoot.Find("Hint/wantplay/Text2").GetComponent<Text>().text = "Get her a bottle of Energy Potion.";
            }

            // Returning here skips the door, the sound and the delayed room switch.
            return;
        }


        openlivingdoor.OpenDoor();
        _GameData.GetComponent<AudioController>().PlayGameSound(8, 5, false);
        // The roomid guard is in WaitGoToPlayRoom, so repeated calls here still open the door and
        // play the sound before the switch is skipped.
        Invoke("WaitGoToPlayRoom", 1.0f);
    }

    public void WaitGoToPlayRoom()
    {
        // roomid 4 is the play room.
        if (roomid == 4)
            return;

        if (FristGoToPlayRoom == false)
        {
            GameObject root = Instantiate(Resources.Load("GameLoad/youlechang")) as GameObject;
            root.transform.SetParent(MainGame.Find("AllGameObject/play_room"));
            root.name = "youlechang";
            root.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            root.transform.localPosition = new Vector3(0, 0, 0);
            root.transform.localRotation = new Quaternion(0, 0, 0, 0);

            FristGoToPlayRoom = true;
        }

        SelectRoom(4);
        UIRoot.Find("livingroom").gameObject.SetActive(false);
        UIRoot.Find("sleeproom").gameObject.SetActive(false);
        MainCamera.transform.localPosition = new Vector3(0f, 3.3f, -29f);
        MainCamera.transform.localEulerAngles = new Vector3(6.6f, 0.33f, 0f);
        MainCamera.fieldOfView = 27f;
        _GameData.GetComponent<CatController>().box.SetActive(true);
        _GameData.GetComponent<CatController>().bathecat.SetActive(false);
        roomid = 4;
        _GameData.GetComponent<CatController>().CatInRooms(new Vector3(0.11f, 0.0f, -16.37f), new Vector3(0.0f, 180f, 0.0f), new Vector3(4f, 4f, 4f));
        // Entering the play room resets the special animation state, shows the play panel and its
        // play bar, and hides the "beng" panel and MainUI.
        _GameData.GetComponent<AnimationController>().GoToSpecialState(0);
        UIRoot.Find("playroom").gameObject.SetActive(true);
        UIRoot.Find("playroom/play").gameObject.SetActive(true);
        UIRoot.Find("playroom/beng").gameObject.SetActive(false);
        UIRoot.Find("toolbar").gameObject.SetActive(true);
        UIRoot.Find("MainUI").gameObject.SetActive(false);
        // The play room uses ToolBars[0], not ToolBars[roomid].
        SelectToolBar(0);
        _GameData.GetComponent<CatController>().CatStateAnima = 0;
        _GameData.GetComponent<AudioController>().PlayMusic(1, 1);
        // CarCamera is switched on only here.
        MainGame.Find("AllGameObject/CarCamera").gameObject.SetActive(true);

        // Hides the banner if it is up and clears the flag, so BatheToWC can call MyShowToast
        // again.
        if (IsBannerAD)
        {
            GamePay.GetInstance().HideBannerAD();
            IsBannerAD = false;
        }
    }

    /// <summary>
    /// Works only when CatStateAnima is 0; it sets the bathtub camera, enables the soap and shower
    /// colliders, blocks the door and sets bathing state 30.
    /// </summary>
    public void GoToBathtub()
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            MainCamera.transform.localPosition = new Vector3(-2.33f, 3.81f, -12f);
            MainCamera.transform.localEulerAngles = new Vector3(10.45f, 358f, 0f);
            MainCamera.fieldOfView = 12f;
            Rooms[3].transform.Find("weishengjian/huasa").gameObject.SetActive(true);
            Rooms[3].transform.Find("weishengjian/zaojin").GetComponent<Collider>().enabled = true;
            Rooms[3].transform.Find("weishengjian/huasa").GetComponent<Collider>().enabled = true;
            Rooms[3].transform.Find("weishengjian/wc_door").GetComponent<Collider>().enabled = false;
            _GameData.GetComponent<CatController>().CatStateAnima = 30;
            UIRoot.Find("livingroom").gameObject.SetActive(false);
            UIRoot.Find("sleeproom").gameObject.SetActive(false);

            UIRoot.Find("batheroom").gameObject.SetActive(true);
            UIRoot.Find("playroom").gameObject.SetActive(false);
            ManagerUI(0);
            UIRoot.Find("MainUI").gameObject.SetActive(false);
            
            if (IsBannerAD)
	        {
		        GamePay.GetInstance().HideBannerAD();
		        IsBannerAD = false;
	        }

            // PaoPaoCount restarts for each bath. roomid 30 marks bathtub mode and is not a room
            // index, so no room guard matches it.
            PaoPaoCount = 0;
            roomid = 30;
        }
    }

    /// <summary>
    /// Hides every toolbar and then shows only the one at rid, which must be inside ToolBars.
    /// </summary>
    void SelectToolBar(int rid){
        for (int i = 0; i < ToolBars.Length; i++)
        {
            ToolBars[i].gameObject.SetActive(false);
        }
        ToolBars[rid].gameObject.SetActive(true);
    }

    void set_state_value(int id, int value, bool isadd=false)
    {
        // The bar fills in proportion to the value, so 35 gives 0.35.
        CatStates[id].fillAmount = 1.0f * value / 100;
        // Ids 5 to 9 are play, eat, sleep, bathe and shit, in the order the stat setters pass
        // them.
        if (id == 5)
        {
            UIRoot.Find("playroom/play/fill").GetComponent<Image>().fillAmount = 1.0f * value / 100;
            // The effect's y position is value * 3.4 - 170, so 0 gives -170, 50 gives 0 and 100
            // gives 170.
            UIRoot.Find("playroom/play/effect").localPosition = new Vector3(0, value * 3.4f - 170, 0);
            UIRoot.Find("playroom/play/Value").GetComponent<Text>().text = value+"%";

            play_text.text = value+"%";
        }
        if (id == 6)
        {
            eat_text.text = value+"%";
        }

        if (id == 7)
        {
            sleep_text.text = value+"%";
        }

        if (id == 8)
        {
            UIRoot.Find("batheroom/bathe/fill").GetComponent<Image>().fillAmount = 1.0f * value / 100;
            UIRoot.Find("batheroom/bathe/effect").localPosition = new Vector3(0, value * 3.4f - 170, 0);
            UIRoot.Find("batheroom/Value").GetComponent<Text>().text = value + "%";
            bathe_text.text = value+"%";
        }

        if(id == 9)
        {
            shit_text.text = value+"%";
        }

        // CatStates[id + 5] is the indicator paired with bar id, entries 10 to 14. A gain above
        // 0.5 turns it white; any other set below 0.2 turns it red; values in between keep the
        // current sprite.
        if (isadd)
        {
            if (CatStates[id].fillAmount > 0.5f)
                CatStates[id + 5].sprite = Resources.Load<Sprite>("State/white");
        }
        else {
            if (CatStates[id].fillAmount < 0.2f)
                CatStates[id + 5].sprite = Resources.Load<Sprite>("State/red");
        }
    }

    /// <summary>
    /// Invoked 4 seconds after GotItFinish.
    /// </summary>
    private void WaitCloseGotIt()
    {
        IsGotItemFinish = false;
    }

    /// <summary>
    /// Raises IsGotItemFinish, plays sound 74 and clears the flag again after 4 seconds.
    /// </summary>
    public void GotItFinish(){
        IsGotItemFinish = true;
        _GameData.GetComponent<AudioController>().PlayGameSound(74, 5, false);
        Invoke("WaitCloseGotIt", 4.0f);
    }

    private void WaitClosePlay()
    {
        show_play_text = false;
    }

    private void WaitCloseEat()
    {
        show_eat_text = false;
    }

    private void WaitCloseSleep()
    {
        show_sleep_text = false;
    }

    private void WaitCloseBathe()
    {
        show_bathe_text = false;
    }

    private void WaitCloseShit()
    {
        show_shit_text = false;
    }

    /// <summary>
    /// Clears all five "show" flags at once; the bathe setter schedules this one instead of a
    /// single close.
    /// </summary>
    private void WaitCloseState()
    {
        WaitCloseShit();
        WaitCloseBathe();
        WaitCloseSleep();
        WaitCloseEat();
        WaitClosePlay();
    }

    /// <summary>
    /// Applies decay for time away: the minutes since the stored cat1_offline_time, multiplied by
    /// the rates in Res.StateInfos[4], are subtracted through the stat setters, and then the
    /// current time is saved. On the first run only the timestamp is written.
    /// </summary>
    void offline_delstate()
    {
        try
        {
            if (CryptoPrefs.HasKey("cat1_offline_time"))
            {
                System.TimeSpan offline_span = System.DateTime.Now - StampToDateTime(CryptoPrefs.GetInt("cat1_offline_time", 0).ToString());
                // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                // number, so 89.5 minutes counts as 90.
                int offline_minutes = System.Convert.ToInt32(offline_span.TotalMinutes);
                // With 90 minutes and a Play rate of 0.2, 18 points are removed. The setters clamp
                // at 0, and a drop adds no experience.
                Cat_Play_Value -= System.Convert.ToInt32(Res.StateInfos[4].Play * offline_minutes);
                Cat_Eat_Value -= System.Convert.ToInt32(Res.StateInfos[4].Eat * offline_minutes);
                Cat_Bathe_Value -= System.Convert.ToInt32(Res.StateInfos[4].Bathe * offline_minutes);
                Cat_Shit_Value -= System.Convert.ToInt32(Res.StateInfos[4].Shit * offline_minutes);
                Cat_Sleep_Value -= System.Convert.ToInt32(Res.StateInfos[4].Sleep * offline_minutes);

                // The timestamp is refreshed only after the decay, so the same gap is never
                // applied twice.
                CryptoPrefs.SetInt("cat1_offline_time", DateTimeToStamp(System.DateTime.Now));
            }
            else
            {
                CryptoPrefs.SetInt("cat1_offline_time", DateTimeToStamp(System.DateTime.Now));
            }

        }
        catch (System.Exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Loads the per-tick rates for cur_state and sets all five timers back to 1.0.
    /// </summary>
    void state_change() {
        del_play = Res.StateInfos[cur_state].Play;
        del_eat = Res.StateInfos[cur_state].Eat;
        del_bathe = Res.StateInfos[cur_state].Bathe;
        del_shit = Res.StateInfos[cur_state].Shit;
        del_sleep = Res.StateInfos[cur_state].Sleep;

        del_play_time = del_eat_time = del_bathe_time = del_shit_time = del_sleep_time = 1.0f;
    }

    /// <summary>
    /// id must be a valid index into Res.StateInfos.
    /// </summary>
    public void catrest(int id) {
        cur_state = id;
        state_change();
    }

    /// <summary>
    /// Every stat gain ends up here. If the threshold for the level is 100 and exp goes from 90 to
    /// 115, the level rises by one and 15 remain. Each assignment raises at most one level.
    /// </summary>
    public int Cat_Exp_Value {
        get
        {
            return cat_exp;
        }
        set {
            cat_exp = value;
            if (cat_exp >= Res.PropertyInfos[cat_level].Exp)
            {
                cat_exp -= Res.PropertyInfos[cat_level].Exp;
                cat_level++;
                CryptoPrefs.SetInt("cat1_property_level", cat_level);
                
                _GameData.GetComponent<AudioController>().PlayGameSound(14, 5, false);
                cat_lv_text.text = cat_level.ToString();
                LevelUpAnima = true;
            }

            // The bars use the threshold of the level in effect after any level-up.
            head_exp.fillAmount = 1.0f * cat_exp / Res.PropertyInfos[cat_level].Exp;
            head_effect.fillAmount = 1.0f * cat_exp / Res.PropertyInfos[cat_level].Exp;
            CryptoPrefs.SetInt("cat1_property_exp", cat_exp);
        }
    }

    public int Cat_Play_Value {
        get
        {
            return cat_play_value;
        }
        set {
            bool isadd = false;
            // A value of 0 or less stores 0; values above 100 store 100. Experience equals the
            // real gain: from 80, setting 130 stores 100 and adds 20.
            if (value > 0)
            {
                int previous_value = cat_play_value;
                if (value > 100)
                {
                    cat_play_value = 100;
                }
                else
                {
                    cat_play_value = value;
                }

                if (cat_play_value > previous_value)
                {
                    Cat_Exp_Value += cat_play_value - previous_value;
                    show_play_text = true;
                    // Each gain schedules another close, so the text can be hidden 4 seconds after
                    // the earliest pending gain.
                    Invoke("WaitClosePlay", 4.0f);
                    isadd = true;
                }
            }
            else
            {
                cat_play_value = 0;
            }

            set_state_value(5, cat_play_value, isadd);
            CryptoPrefs.SetInt("cat1_state_play", cat_play_value);
        }
    }

    public int Cat_Eat_Value {
        get {
            return cat_eat_value;
        }
        set {
            bool isadd = false;
            if (value > 0)
            {
                int previous_value = cat_eat_value;
                if (value > 100)
                {
                    cat_eat_value = 100;
                }
                else
                {
                    cat_eat_value = value;
                }

                if (cat_eat_value > previous_value)
                {
                    Cat_Exp_Value += cat_eat_value - previous_value;

                    // Every eat gain reports task type 1 to each current task.
                    for (int i = 0; i < cur_tasks.Count; i++)
                    {
                        cur_tasks[i].GetComponent<TaskItem>().IsFinish(1);
                    }
                    
                    show_eat_text = true;
                    Invoke("WaitCloseEat", 4.0f);
                    isadd = true;
                }
            }
            else
            {
                cat_eat_value = 0;
            }

            set_state_value(6, cat_eat_value, isadd);
            CryptoPrefs.SetInt("cat1_state_eat", cat_eat_value);
        }
    }

    public int Cat_Sleep_Value {
        get {
            return cat_sleep_value;
        }
        set {
            bool isadd = false;
            int previous_value = cat_sleep_value;
            if (value > 0)
            {
                if (value > 100)
                {
                    cat_sleep_value = 100;
                }
                else
                {
                    cat_sleep_value = value;
                }

                // Reaching 100 while in the sleeping room ends the sleep through CatSleepEndTo.
                if (cat_sleep_value == 100 && roomid == 2)
                {
                    _GameData.GetComponent<CatController>().CatSleepEndTo();
                }

                if (cat_sleep_value > previous_value)
                {
                    Cat_Exp_Value += cat_sleep_value - previous_value;
                    show_sleep_text = true;
                    Invoke("WaitCloseSleep", 4.0f);
                    isadd = true;
                }
                // The potion buttons test the raw value, not the clamped one: below 50 they show,
                // at 50 or more they hide.
                if (value < 50)
                {
                    UIRoot.Find("sleeproom/potion1").gameObject.SetActive(true);
                    UIRoot.Find("livingroom/potion1").gameObject.SetActive(true);
                }
                else
                {
                    UIRoot.Find("sleeproom/potion1").gameObject.SetActive(false);
                    UIRoot.Find("livingroom/potion1").gameObject.SetActive(false);
                }
            }
            else
            {
                cat_sleep_value = 0;
                UIRoot.Find("sleeproom/potion1").gameObject.SetActive(true);
                UIRoot.Find("livingroom/potion1").gameObject.SetActive(true);
            }

            set_state_value(7, cat_sleep_value, isadd);
            CryptoPrefs.SetInt("cat1_state_sleep", cat_sleep_value);
        }
    }

    void del_bathe_effect()
    {
        UIRoot.Find("batheroom/bathe/effect").gameObject.SetActive(false);
    }

    public int Cat_Bathe_Value {
        get {
            return cat_bathe_value;
        }
        set {
            bool isadd = false;
            if (value > 0)
            {
                int previous_value = cat_bathe_value;
                if (value > 100)
                {
                    cat_bathe_value = 100;
                }
                else
                {
                    cat_bathe_value = value;
                }

                if (cat_bathe_value > previous_value)
                {
                    Cat_Exp_Value += cat_bathe_value - previous_value;
                    show_bathe_text = true;
                    // A bathe gain clears all five flags after 4 seconds and removes the bath
                    // effect after 1.5 seconds.
                    Invoke("WaitCloseState", 4.0f);
                    isadd = true;
                    UIRoot.Find("batheroom/bathe/effect").gameObject.SetActive(true);
                    Invoke("del_bathe_effect", 1.5f);
                }

                // Task type 3 is reported each time the value is set to 100, even without a gain.
                if (cat_bathe_value == 100)
                {
                    for (int i = 0; i < cur_tasks.Count; i++)
                    {
                        cur_tasks[i].GetComponent<TaskItem>().IsFinish(3);
                    }
                }
                // Above 50 the cat looks clean; 50 or less looks dirty. A value of 0 or less skips
                // this, leaving the skin as it is.
                if (cat_bathe_value > 50){
                    _GameData.GetComponent<CatController>().CatClear();
                }else{
                    _GameData.GetComponent<CatController>().CatDirty();
                }
            }
            else
            {
                cat_bathe_value = 0;            
            }

            set_state_value(8, cat_bathe_value, isadd);
            CryptoPrefs.SetInt("cat1_state_bathe", cat_bathe_value);
        }
    }

    /// <summary>
    /// Applies the same 50 threshold as the bathe setter to the current value, without changing it.
    /// </summary>
    void ChangeCatSkin()
    {
        if (Cat_Bathe_Value > 50)
        {
            _GameData.GetComponent<CatController>().CatClear();
        }
        else {
            _GameData.GetComponent<CatController>().CatDirty();
        }
    }

    public int Cat_Shit_Value {
        get {
            return cat_shit_value;
        }
        set {
            bool isadd = false;
            if (value > 0)
            {
                int previous_value = cat_shit_value;
                if (value > 100)
                {
                    cat_shit_value = 100;
                }
                else
                {
                    cat_shit_value = value;
                }

                if (cat_shit_value > previous_value)
                {
                    Cat_Exp_Value += cat_shit_value - previous_value;
                    show_shit_text = true;
                    Invoke("WaitCloseShit", 4.0f);
                    isadd = true;
                }
            }
            else
            {
                cat_shit_value = 0;            
            }

            set_state_value(9, cat_shit_value, isadd);
            CryptoPrefs.SetInt("cat1_state_shit", cat_shit_value);
        }
    }
    public void GoToShit()
    {
        value_change(Cat_Shit_Value, 100, 3);
    }
}
