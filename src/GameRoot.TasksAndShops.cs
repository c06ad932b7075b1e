/*
 * Runs the daily tasks, the magic-cat reward draw, the shop panels, the sound settings and a few
 * reward pop-ups, and keeps their progress in CryptoPrefs keys prefixed "cat1_". Tasks follow one
 * path: refresh_task compares the saved draw time with the last 4:00 reset, then calls either
 * draw_tasks to pick and save six new tasks or get_tasks to rebuild the saved ones. TaskSorts then
 * reorders what the six items show by their finish state. ShowShop builds the shop lists on the
 * first open; after that the tab methods switch pages and ChangeShopTT restyles the tab buttons.
 * Most panels open only while CatController.CatStateAnima is 0, and the gift-box rewards set that
 * state to other values after saving the old one in oldstate.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// 游戏入口脚本
/// </summary>
public partial class GameRoot : MonoBehaviour
{
    //生成魔法猫道具
    void draw_magic_reward() 
    {
        // Shows three magic-cat rewards. They are drawn once, and the same three are reloaded from
        // CryptoPrefs for as long as cat1_magic_reward0 holds a nonzero id. The catch only
        // rethrows with the original stack, so any failure still reaches the caller.
        try
        {
            List<RewardInfo> r_group = new List<RewardInfo>();
            List<RewardInfo> r_select = new List<RewardInfo>();
            _GameData.GetComponent<AudioController>().PlayGameSound(76, 7);
            UIRoot.Find("MagicCat/OpenEffect").gameObject.SetActive(false);
            // A stored id of 0 counts as no draw yet; any other value means the saved ids are
            // reused.
            if(CryptoPrefs.GetInt("cat1_magic_reward0",0)==0)
            {
                // Entries are read by keys 1 through Count, and the pool depends on level: up to 5
                // takes group 1, 6 to 20 takes group 2, and 21 to 99 takes group 3. A level above
                // 99 matches no branch and leaves the pool empty.
                for (int i = 1; i < Res.RewardInfos.Count + 1; i++)
                {
                    if (cat_level <= 5)
                    {
                        if (Res.RewardInfos[i].RewardGroup == 1)
                        {
                            r_group.Add(Res.RewardInfos[i]);
                        }
                    }
                    else if (cat_level > 5 && cat_level <= 20)
                    {
                        if (Res.RewardInfos[i].RewardGroup == 2)
                        {
                            r_group.Add(Res.RewardInfos[i]);
                        }
                    }
                    else if (cat_level > 20 && cat_level <= 99)
                    {
                        if (Res.RewardInfos[i].RewardGroup == 3)
                        {
                            r_group.Add(Res.RewardInfos[i]);
                        }
                    }
                }
               
                // Draws three different entries, because each pick is removed from the pool: a
                // pool of 5 offers 5, then 4, then 3 choices. The pool needs at least three
                // entries for this.
                for (int kk = 0; kk < 3; kk++)
                {
                    int rank = UnityEngine.Random.Range(0, r_group.Count);
                    r_select.Add(r_group[rank]);
                    // Random.Range with ints excludes its upper bound, hence the +1: MiniReward 2
                    // and MaxReward 5 give a count from 2 to 5.
                    int reward_count = UnityEngine.Random.Range(r_group[rank].MiniReward, r_group[rank].MaxReward + 1);
                    // Pick kk is saved in slot kk as the entry's Rid plus its count, and the
                    // reload branch below reads these ids back as RewardInfos keys.
                    if(kk==0)
                    {
                        CryptoPrefs.SetInt("cat1_magic_reward0", r_group[rank].Rid);
                        CryptoPrefs.SetInt("cat1_magic_reward0_count", reward_count);
                    }
                    else if(kk==1)
                    {
                        CryptoPrefs.SetInt("cat1_magic_reward1", r_group[rank].Rid);
                        CryptoPrefs.SetInt("cat1_magic_reward1_count", reward_count);
                    }else if(kk==2)
                    {
                        CryptoPrefs.SetInt("cat1_magic_reward2", r_group[rank].Rid);
                        CryptoPrefs.SetInt("cat1_magic_reward2_count", reward_count);
                    }
                    r_group.RemoveAt(rank);
                }
                
            }else
            {
               // Reload path: the saved Rids are used as keys, so the same three rewards return in
               // the same slot order. The saved counts are not read here.
               r_select.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward0", 0)]);
               r_select.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward1", 0)]);
               r_select.Add(Res.RewardInfos[CryptoPrefs.GetInt("cat1_magic_reward2", 0)]);
            }
            for (int i = 0; i < r_select.Count; i++)
            {
                // Items are laid out left to right at x = -255, 235 and 725 for slots 0, 1 and 2,
                // and each is kept in magic_rewards.
                GameObject re_item = Instantiate(Resources.Load("prop_item_")) as GameObject;
                re_item.transform.SetParent(UIRoot.Find("MagicCat/rewards"));
                re_item.transform.localScale = new Vector3(1, 1, 1);
                re_item.transform.localEulerAngles = new Vector3(0, 0, 0);
                re_item.transform.localPosition = new Vector3(-255 + i * 490, 126, 0);
                re_item.GetComponent<magicreward>().ShowMagicReward(r_select[i], i);
                magic_rewards.Add(re_item);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Shows the task badge when any of the six task slots has a finish state other than 2: states
    /// {2,2,1,2,2,2} show it, and all 2s hide it. Before any task state is saved (no
    /// cat1_task_finish1_count key), the badge stays hidden. Finish keys are numbered 1 to 6,
    /// matching draw_tasks.
    /// </summary>
    public void SyncTaskPoint()
    {
        UIRoot.Find("MainUI/cointool/task/point").gameObject.SetActive(false);
        if (CryptoPrefs.HasKey("cat1_task_finish1_count"))
        {
            for (int t = 1; t < 7; t++)
            {
                if (CryptoPrefs.GetInt("cat1_task_finish" + t + "_count", 0) != 2)
                {
                    UIRoot.Find("MainUI/cointool/task/point").gameObject.SetActive(true);
                }
            }
        }
    }

    //随机生成任务
    private int puttask(List<int> teams)
    {
        // Picks one id from the list at random and returns the Id stored on that TaskInfos entry;
        // draw_tasks then looks the task up again by that value. An empty list makes
        // Random.Range(0, 0) return 0, and teams[0] then throws, so each type list needs at least
        // one task for the current level.
        int rank = UnityEngine.Random.Range(0, teams.Count);

        return Res.TaskInfos[teams[rank]].Id;
    }
    
    //生成任务
    void draw_tasks() 
    {
        // Replaces the six tasks with a fresh draw and resets their saved progress. The old items
        // are destroyed, and cur_tasks and task_teams are emptied before the new ones are added.
        try {
            task_teams.Clear();
            cur_tasks.Clear();
            foreach (Transform child in UI_Interface[5].transform.Find("Scroll View/Viewport/Content"))
            {
                Destroy(child.gameObject);
            }
            List<int> task_type1 = new List<int>();
            List<int> task_type2 = new List<int>();
            List<int> task_type3 = new List<int>();
            List<int> task_type4 = new List<int>();
            List<int> task_type5 = new List<int>();
            List<int> task_type6 = new List<int>();

            // A task qualifies when cat_level lies within Minlevel..Maxlevel inclusive. It is then
            // bucketed by Type 1 to 6; other types are ignored.
            for (int i = 0; i < Res.TaskInfos.Count; i++)
            {
                if (Res.TaskInfos[i].Minlevel <= cat_level && Res.TaskInfos[i].Maxlevel >= cat_level)
                {
                    if (Res.TaskInfos[i].Type == 1)
                    {
                        task_type1.Add(Res.TaskInfos[i].Id);
                    }
                    if (Res.TaskInfos[i].Type == 2)
                    {
                        task_type2.Add(Res.TaskInfos[i].Id);
                    }
                    if (Res.TaskInfos[i].Type == 3)
                    {
                        task_type3.Add(Res.TaskInfos[i].Id);
                    }
                    if (Res.TaskInfos[i].Type == 4)
                    {
                        task_type4.Add(Res.TaskInfos[i].Id);
                    }
                    if (Res.TaskInfos[i].Type == 5)
                    {
                        task_type5.Add(Res.TaskInfos[i].Id);
                    }
                    if (Res.TaskInfos[i].Type == 6)
                    {
                        task_type6.Add(Res.TaskInfos[i].Id);
                    }
                }
            }
            // One task is taken per type, in type order, so slot i (0-based) always holds a type
            // i+1 task.
            task_teams.Add(Res.TaskInfos[puttask(task_type1)]);
            task_teams.Add(Res.TaskInfos[puttask(task_type2)]);
            task_teams.Add(Res.TaskInfos[puttask(task_type3)]);
            task_teams.Add(Res.TaskInfos[puttask(task_type4)]);
            task_teams.Add(Res.TaskInfos[puttask(task_type5)]);
            task_teams.Add(Res.TaskInfos[puttask(task_type6)]);

            // The keys are numbered two ways: the reward, id and id-count keys use the 0-based
            // slot i, while the type and finish counters use i + 1. TaskSorts depends on this when
            // it turns task_type into a slot with task_type - 1.
            for (int i = 0; i < task_teams.Count; i++)
            {
                // The reward amount comes from fixed RewardInfos entries chosen by level: up to 5
                // uses entry 45, 6 to 19 uses entry 46, and 20 and up uses entry 47. For example,
                // MiniReward 10 and MaxReward 20 store a value from 10 to 20.
                if (cat_level <= 5)
                {
                    CryptoPrefs.SetInt("cat1_task_reward"+i+"_No", UnityEngine.Random.Range(Res.RewardInfos[45].MiniReward, Res.RewardInfos[45].MaxReward + 1));
                }else if (cat_level > 5 && cat_level < 20)
                {
                    CryptoPrefs.SetInt("cat1_task_reward" + i + "_No", UnityEngine.Random.Range(Res.RewardInfos[46].MiniReward, Res.RewardInfos[46].MaxReward + 1));
                }else
                {
                    CryptoPrefs.SetInt("cat1_task_reward" + i + "_No", UnityEngine.Random.Range(Res.RewardInfos[47].MiniReward, Res.RewardInfos[47].MaxReward + 1));
                }
                CryptoPrefs.SetInt("cat1_task_type" + (i + 1) + "_count", 0);
                CryptoPrefs.SetInt("cat1_task_finish" + (i + 1) + "_count", 0);
                CryptoPrefs.SetInt("cat1_task_id" + i, task_teams[i].Id);

                // Each item is filled from the id just saved, so the display and CryptoPrefs agree
                // from the start.
                GameObject tt_item = Instantiate(Resources.Load("task_item_")) as GameObject;
                tt_item.transform.SetParent(UI_Interface[5].transform.Find("Scroll View/Viewport/Content"));
                tt_item.transform.localScale = new Vector3(1, 1, 1);
                tt_item.transform.localPosition = new Vector3(500, -75, 0);
                tt_item.transform.localEulerAngles = new Vector3(0, 0, 0);
                tt_item.GetComponent<TaskItem>().ShowTasks(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id" + i, 0)],i);
                CryptoPrefs.SetInt("cat1_task_id" + i + "_count", 0);
                cur_tasks.Add(tt_item);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    //任务排序
    public void TaskSorts()
    {
        // Reassigns the contents of the existing items rather than moving them. Slots with finish
        // state 1 come first, then state 0, then state 2, each group in current item order. With
        // items showing types 1 to 6 and states 2,0,1,0,0,0, the order becomes slots 2,1,3,4,5,0.
        // Every state must be 0, 1 or 2 so the list gets one slot per item before the last loop
        // indexes it.
        try
        {
            List<int> index_list = new List<int>();
            for (int i = 0; i < cur_tasks.Count; i++)
            {
                // task_type is used 1-based to pick the finish key, and one less gives the 0-based
                // slot for the id key.
                if (CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0) == 1)
                {
                    int slot = cur_tasks[i].GetComponent<TaskItem>().task_type;
                    slot--;
                    index_list.Add(slot);
                }
            }

            for (int i = 0; i < cur_tasks.Count; i++)
            {
                if (CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0) == 0)
                {
                    int slot = cur_tasks[i].GetComponent<TaskItem>().task_type;
                    slot--;
                    index_list.Add(slot);
                }
            }

            for (int i = 0; i < cur_tasks.Count; i++)
            {
                if (CryptoPrefs.GetInt("cat1_task_finish" + cur_tasks[i].GetComponent<TaskItem>().task_type + "_count", 0) == 2)
                {
                    int slot = cur_tasks[i].GetComponent<TaskItem>().task_type;
                    slot--;
                    index_list.Add(slot);
                }
            }
            for (int i = 0; i < cur_tasks.Count; i++)
            {
                cur_tasks[i].GetComponent<TaskItem>().ShowTasks(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id" + index_list[i], 0)], index_list[i]);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    //得到任务
    void get_tasks()
    {
        // Rebuilds the six items from the saved ids without resetting any saved progress, then
        // sorts them. It adds to task_teams and cur_tasks without clearing them and leaves
        // existing children of Content in place.
        for (int i = 0; i < 6; i++)
        {
            task_teams.Add(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id" + i, 0)]);

            GameObject tt_item = Instantiate(Resources.Load("task_item_")) as GameObject;
            tt_item.transform.SetParent(UI_Interface[5].transform.Find("Scroll View/Viewport/Content"));
            tt_item.transform.localScale = new Vector3(1, 1, 1);
            tt_item.transform.localPosition = new Vector3(500, -75, 0);
            tt_item.transform.localEulerAngles = new Vector3(0, 0, 0);
            tt_item.GetComponent<TaskItem>().ShowTasks(Res.TaskInfos[CryptoPrefs.GetInt("cat1_task_id" + i, 0)],i);
            cur_tasks.Add(tt_item);
        }
        TaskSorts();
    }
 
    //打开任务按钮
    public void ShowTaskBtn()
    {
        // Opens the task panel first, then calls GetStepAD.
        ShowTask();
        GetStepAD();
    }
    //打开任务
    public void ShowTask()
    {
        ManagerUI(5);
        // A verticalNormalizedPosition of 1 is the top, so the list always opens scrolled to its
        // first item. ManagerUI(5) opens the panel only while the cat state is 0.
        UIRoot.Find("Task/Scroll View").GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
        _GameData.GetComponent<AudioController>().PlayGameSound(10, 5);
    }

    //计算任务时间
    void online_task() {
        // Sets timetasks to the seconds left until the next 4:00 local time. At 10:00, today's
        // 4:00 is 6 hours past, which gives -21600 + 86400 = 64800. At 03:00 it gives 3600, and at
        // exactly 4:00 the 0 becomes 86400.
        try
        {
            DateTime now_date = DateTime.Now;
            DateTime newdate = new DateTime(now_date.Year, now_date.Month, now_date.Day, 4, 0, 0);

            TimeSpan now_ts_span = newdate - now_date;
            // Convert.ToInt32 rounds the fractional seconds to the nearest whole number rather
            // than truncating.
            timetasks = Convert.ToInt32(now_ts_span.TotalSeconds);

            if (now_ts_span.TotalSeconds <= 0)
            {
                timetasks += 86400;
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    //刷新任务
    void refresh_task() {
        // Decides whether to draw new tasks or restore the saved ones. Without a saved draw time,
        // it draws and saves the time.
        try 
        {
            DateTime now_date = DateTime.Now;
            if (CryptoPrefs.HasKey("cat1_task_time"))
            {
                // The draw time is kept as an int stamp and turned back into a DateTime by
                // StampToDateTime.
                DateTime t_date = StampToDateTime(CryptoPrefs.GetInt("cat1_task_time",0).ToString());
                DateTime newdate = new DateTime(now_date.Year, now_date.Month, now_date.Day, 4, 0, 0);
                // Before 4:00 the last reset was yesterday's.
                if (now_date < newdate) newdate = newdate.AddDays(-1);

                // Positive when the last draw happened before the last 4:00 reset.
                TimeSpan ts_span = newdate - t_date;

                TimeSpan now_ts_span = now_date - newdate;
                // Tasks are redrawn only if the last draw was before the last 4:00 reset. Saved
                // yesterday at 23:00 and opened at 05:00 gives a new draw; opened at 02:00, the
                // saved tasks are kept. Saved two days ago, a 02:00 start draws anew.
                if(ts_span.TotalSeconds > 0){
                    if(now_ts_span.TotalSeconds > 0)
                    {
                        //替换
                        draw_tasks();
                        // The stamp moves only on a new draw, so keeping the saved tasks leaves
                        // the original draw time for the next comparison.
                        CryptoPrefs.SetInt("cat1_task_time", DateTimeToStamp(now_date));
                    }else{
                        get_tasks();
                    }
                }else
                {
                    get_tasks();
                }
            }
            else {
                draw_tasks();
                CryptoPrefs.SetInt("cat1_task_time", DateTimeToStamp(now_date));
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    //打开食物商城
    public void GoToFoodShop() 
    {
        // ShowShop returns early unless the cat state is 0, but the food page reset and tab
        // restyle below run either way.
        ShowShop(0);
        ShopFoodPage = 1;
        OpenFoodShop();
        ChangeShopTT(1);
    }
    //打开金币商城
    public void GoToGoldShop() 
    {
        // Cat state 100 blocks this tab before ShowShop is reached; ShowShop itself refuses any
        // state other than 0.
        if (_GameData.GetComponent<CatController>().CatStateAnima == 100)
        {
            return;
        }
        ShowShop(1);
        ChangeShopTT(2);
    }
    //打开便壶商城
    public void GoToStoneShop() 
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 100)
        {
            return;
        }
        ShowShop(2);
        ChangeShopTT(3);
    }
    //打开玩具商城
    public void GoToToyShop() 
    {
        // The toy page is reset and filled before ShowShop, which on the first open fills page 1
        // again.
        ShopToyPage = 1;
        OpenToyShop();
        ShowShop(3);
        ChangeShopTT(4);
    }
    //打开新款衣服商城
    public void GoToAddNewShop() 
    {
        if (_GameData.GetComponent<CatController>().CatStateAnima == 100)
        {
            return;
        }
        ShowShop(4);
        ChangeShopTT(5);
    }
    //商城内分类点击切换
    void ChangeShopTT(int id)
    {
        try
        {
            // Restyles the five shop tabs. The chosen tab shows its Btn0 object and hides Btn1,
            // and every other tab does the reverse. BG/Image is on only for tabs 2 (gold) and 3
            // (stone), and an id outside 1 to 5 changes nothing.
            switch (id)
            {
                case 1:
                    UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/NewAdd_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/NewAdd_Btn1").gameObject.SetActive(true);
                    break;
                case 2:
                    UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/NewAdd_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/NewAdd_Btn1").gameObject.SetActive(true);
                    break;
                case 3:
                    UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/NewAdd_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/NewAdd_Btn1").gameObject.SetActive(true);
                    break;
                case 4:
                    UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/NewAdd_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/NewAdd_Btn1").gameObject.SetActive(true);
                    break;
                case 5:
                    UIRoot.Find("Shopping/Food_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Food_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Gold_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Gold_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/Money_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Money_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/BG/Image").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn0").gameObject.SetActive(false);
                    UIRoot.Find("Shopping/Toy_Btn1").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/NewAdd_Btn0").gameObject.SetActive(true);
                    UIRoot.Find("Shopping/NewAdd_Btn1").gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
         }
        catch (Exception)
        {
            throw;
        }
    }

    //生成金币钻石，钻石商城道具
    void ShowGoldStone() 
    {
        try 
        {
            // Fills the gold list with ShopGoldInfos keys 1 to Count, and the money list with
            // ShopMoneyInfos keys 1 to Count except key 6. Items are appended and never cleared
            // here; ShowShop calls this behind its FristGoToShop flag.
            for (int j = 1; j < Res.ShopGoldInfos.Count + 1; j++)
            {
                GameObject item_ = Instantiate(Resources.Load("shop_gold_")) as GameObject;
                item_.transform.SetParent(UIRoot.Find("Shopping/Gold/Scroll View/Viewport/Content"));
                item_.transform.localScale = new Vector3(1, 1, 1);
                item_.transform.localPosition = new Vector3(174, -331, 0);
                item_.transform.localEulerAngles = new Vector3(0, 0, 0);
                item_.GetComponent<Shop_Gold>().Show_goods(Res.ShopGoldInfos[j]);
            }
            for (int j = 1; j < Res.ShopMoneyInfos.Count + 1; j++)
            {
                if (j == 6) { continue; }
                GameObject item_ = Instantiate(Resources.Load("shop_money_")) as GameObject;
                item_.transform.SetParent(UIRoot.Find("Shopping/Money/Scroll View/Viewport/Content"));
                item_.transform.localScale = new Vector3(1, 1, 1);
                item_.transform.localPosition = new Vector3(174, -331, 0);
                item_.transform.localEulerAngles = new Vector3(0, 0, 0);
                item_.GetComponent<Shop_Money>().Show_goods(Res.ShopMoneyInfos[j]);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    //根据id打开商城
    void ShowShop(int id) {
        // Any cat state other than 0 keeps the shop closed.
        if (_GameData.GetComponent<CatController>().CatStateAnima != 0)
        {
            return;
        }
        // The first open builds the gold, money, new-clothes and toy lists, and later opens reuse
        // them.
        if (FristGoToShop == false)
        {
            ShowGoldStone();
            ShowAddNewShop();
            ShopToyPage = 1;
            OpenToyShop();
            FristGoToShop = true;
        }

        ManagerUI(7);
        UI_Interface[7].gameObject.SetActive(true);
        // Only ShopsType[id] stays active, so an id outside the array hides every page.
        for (int i = 0; i < ShopsType.Length; i++)
        {
            ShopsType[i].gameObject.SetActive(false);
            if (i == id)
            {
                ShopsType[i].gameObject.SetActive(true);
                // The food page calls ShowOverflowGift1 only once cat1_newplay_step is past 20,
                // while the toy page (3) always calls ShowOverflowGift2.
                if(i==0)
                {
                    if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 20)
                    {
                        ShowOverflowGift1();
                    }
                }
                else if (i == 3)
                {
                    ShowOverflowGift2();
                }
            }
        }
        _GameData.GetComponent<AudioController>().PlayGameSound(10, 5);
        CloseMainAll();
        // An active banner ad is hidden and the flag is cleared.
        if (IsBannerAD)
        {
            GamePay.GetInstance().HideBannerAD();
            IsBannerAD = false;
        }
    }


    //左右滑动食物商城
    public void ShopFoodLeft() {
        // Page 1 is the floor; turning left there does nothing and plays no sound.
        if (ShopFoodPage > 1) {
            ShopFoodPage--;
            OpenFoodShop();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }

    public void ShopFoodRight() {
        // The last two FoodInfos entries are never sold, so the page count is ceil((Count - 2) /
        // 6): 20 entries give 18 items and 3 pages, and 21 entries give 19 items and 4 pages.
        int pageCount = (Res.FoodInfos.Count - 2) / 6;
        if ((Res.FoodInfos.Count - 2) % 6 > 0) {
            pageCount = pageCount + 1;
        }
        if (ShopFoodPage < pageCount) {

            ShopFoodPage++;
            OpenFoodShop();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }
    //打开食物商城
    void OpenFoodShop() {
        for (int j = 1; j < 7; j++)
        {
            // Slot j on page p shows key j + (p - 1) * 6, so page 2 slot 1 is key 7. A slot whose
            // key is past Count - 2 is cleared.
            int rid = j + (ShopFoodPage - 1) * 6;
            if (rid <= Res.FoodInfos.Count - 2)
            {
                UIRoot.Find("Shopping/Food/food_" + j).GetComponent<ShopFoodItem>().ShowFood(Res.FoodInfos[rid]);
            }
            else
            {
                UIRoot.Find("Shopping/Food/food_" + j).GetComponent<ShopFoodItem>().ClearFood();
            }
        }
    }

    //打开其他新衣服橱窗
    public void AddNewClothSync()
    {
        // Refreshes the first new-clothes window, the one kept in ClothesGift, with id 10. Before the
        // shop is first opened there is none yet; ShowAddNewShop then shows it as bought.
        if (ClothesGift == null) { return; }
        ClothesGift.GetComponent<Shop_NewAdd>().Show_goods(10,12);
    }

    void ShowAddNewShop() {
        // Builds windows for ids 10, 11 and 12 (id + 1), passing 12 as the second value to each.
        for (int id = 9; id < 12; id++)
        {
            GameObject new_clothes = Instantiate(Resources.Load("shop_newadd_")) as GameObject;
            new_clothes.transform.SetParent(UIRoot.Find("Shopping/NewAdd/Scroll View/Viewport/Content"));
            new_clothes.transform.localScale = new Vector3(1, 1, 1);
            new_clothes.transform.localPosition = new Vector3(174, -331, 0);
            new_clothes.transform.localEulerAngles = new Vector3(0, 0, 0);
            new_clothes.GetComponent<Shop_NewAdd>().Show_goods(id+1, 12);
            if(id == 9)
            {
                ClothesGift = new_clothes;
            }
        }
    }
    //打开玩具商城
    void OpenToyShop() 
    {
        try
        {            
            for (int j = 1; j < 7; j++)
            {
                // Uses the same paging as the food shop but over every ToyInfos key, reusing
                // ShopFoodItem through ShowToy; page 3 slot 6 is key 18.
                int rid = j + (ShopToyPage - 1) * 6;
                if (rid <= Res.ToyInfos.Count)
                {
                    UIRoot.Find("Shopping/Toy/food_" + j).GetComponent<ShopFoodItem>().ShowToy(Res.ToyInfos[rid]);
                }
                else
                {
                    UIRoot.Find("Shopping/Toy/food_" + j).GetComponent<ShopFoodItem>().ClearFood();
                }
            }
        }
        catch (Exception)
        {
            throw;
        }     
    }

    public void ShopToyLeft() {
        if (ShopToyPage > 1) {
            ShopToyPage--;
            OpenToyShop();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }

    public void ShopToyRight() {
        // The page count is ceil(Count / 6): 13 toys give 3 pages, and 12 give 2.
        int pageCount = Res.ToyInfos.Count / 6;
        if (Res.ToyInfos.Count % 6 > 0) {
            pageCount = pageCount + 1;
        }
        if (ShopToyPage < pageCount) {

            ShopToyPage++;
            OpenToyShop();
            _GameData.GetComponent<AudioController>().PlayGameSound(70, 5);
        }
    }

    //初始化游戏设置
    void Setting() {
        // Both flags default to 0. For music, 1 means off, as SetMusic shows by disabling the
        // AudioSource.
        ismusic = CryptoPrefs.GetInt("cat1_setting_music", 0);
        issound = CryptoPrefs.GetInt("cat1_setting_sound", 0);
        SetMusic();
    }

    //改变BGM
    public void SetMusic() {
        if (ismusic == 1)
        {
            _GameMusic.GetComponent<AudioSource>().enabled = false;
        }
        else {
            _GameMusic.GetComponent<AudioSource>().enabled = true;
        }
    }

    //切换音效
    public void SetSound() {
        // Only flips issound between 0 and 1 in memory; nothing here writes it to CryptoPrefs.
        if (issound == 0)
        {
            issound = 1;
        }else {
            issound = 0;
        }
    }

    //打开对应界面
    public void ManagerUI(int uid)
    {       
        // Entries from index 2 up are hidden before uid is shown, so entries 0 and 1 are left as
        // they are. While the cat state is not 0, only uid 0 gets through and any other uid does
        // nothing.
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            for (int i = 2; i < UI_Interface.Length; i++)
            {
                UI_Interface[i].gameObject.SetActive(false);
            }
            UI_Interface[uid].gameObject.SetActive(true);
        }else if(uid == 0)
        {
            for (int i = 2; i < UI_Interface.Length; i++)
            {
                UI_Interface[i].gameObject.SetActive(false);
            }
            UI_Interface[uid].gameObject.SetActive(true);
        }
    }

    public void GotChritmasCloth() {
        // Runs only past cat1_newplay_step 30: it shows and plays the gift box, then saves the
        // current cat state in oldstate before setting it to 311.
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 30)
        {
            MainGame.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(true);
            Animator giftanimator = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
            giftanimator.Play("giftboxappear");
            _GameData.GetComponent<AudioController>().PlayGameSound(33);
            oldstate = _GameData.GetComponent<CatController>().CatStateAnima;
            _GameData.GetComponent<CatController>().CatStateAnima = 311;
        }
    }

    public void GotTimeReward() {
        //出喵星
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) > 18)
        {
            // Past cat1_newplay_step 18, the reward needs a Cat_Shit_Value of at least 20 and
            // timereward_canget; earlier steps skip both checks.
            if (Cat_Shit_Value < 20 ) { return; }
            if(!timereward_canget) { return; }
        }

        List<RewardInfo> r_group = new List<RewardInfo>();

        // The pool depends on level: up to 5 takes group 10, 6 to 20 takes group 11, and above 20
        // takes group 12.
        for (int i = 1; i < Res.RewardInfos.Count + 1; i++)
        {
            if (cat_level <= 5)
            {
                if (Res.RewardInfos[i].RewardGroup == 10)
                {
                    r_group.Add(Res.RewardInfos[i]);
                }
            }
            else if (cat_level > 5 && cat_level <= 20)
            {
                if (Res.RewardInfos[i].RewardGroup == 11)
                {
                    r_group.Add(Res.RewardInfos[i]);
                }
            }
            else
            {
                if (Res.RewardInfos[i].RewardGroup == 12)
                {
                    r_group.Add(Res.RewardInfos[i]);
                }
            }
        }
        // Random entries are removed until three remain. Random.Range(1, Count) never picks index
        // 0, so the pool's first entry always survives. A pool of 5 loses one of indexes 1 to 4,
        // then one of 1 to 3, and a pool of 3 or fewer is kept whole.
        for (int remove_count = r_group.Count - 3, kk = 0; kk < remove_count; kk++)
        {
            int rank = UnityEngine.Random.Range(1, r_group.Count);
            r_group.RemoveAt(rank);
        }
        for (int i = 0; i < r_group.Count; i++)
        {
            int reward_count = UnityEngine.Random.Range(r_group[i].MiniReward, r_group[i].MaxReward + 1);
            // Each surviving entry is queued in Got_Prop_Buffer as "Itemid&count", for example
            // "7&3", with the count drawn from MiniReward to MaxReward inclusive.
            Got_Prop_Buffer.Add(r_group[i].Itemid + "&" + reward_count);
        }

        MainGame.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(true);
        Animator giftanimator = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
        giftanimator.Play("giftboxappear");
        _GameData.GetComponent<AudioController>().PlayGameSound(33);
        // The current cat state is saved in oldstate before it is set to 11.
        oldstate = _GameData.GetComponent<CatController>().CatStateAnima;
        _GameData.GetComponent<CatController>().CatStateAnima = 11;

        // The next timed reward is set 14400 seconds (4 hours) away, and the claim time is saved
        // as a stamp.
        cur_timereward = new TimeSpan(0, 0, 14400);
        CryptoPrefs.SetInt("cat1_rewards_time", DateTimeToStamp(DateTime.Now));
        timereward_canget = false;

        Animator rewardAnimator = UIRoot.Find("livingroom/reward").GetComponent<Animator>();
        rewardAnimator.Play("Idle");
    }

    public void ClosePhoto() {
        UI_Interface[8].gameObject.SetActive(false);
        _GameData.GetComponent<AudioController>().PlayGameSound(11, 5);
    }

    public void OpenSpecialOff() {
        // Each call instantiates a new SpecialOffer under the SpecialOffer node and passes
        // IsChinese to it before the node is shown.
        GameObject specialOffer = Instantiate(Resources.Load("CanvasLoad/SpecialOffer")) as GameObject;
        specialOffer.transform.SetParent(UIRoot.Find("SpecialOffer").transform);
        specialOffer.name = "SpecialOffer";
        specialOffer.transform.localScale = new Vector3(1, 1, 1);
        specialOffer.transform.localPosition = new Vector3(0, 0, 0);
        specialOffer.transform.localRotation = new Quaternion(0, 0, 0, 0);
        specialOffer.GetComponent<SpecialOfferScript>().ShowSpecialOff(IsChinese);

        UIRoot.Find("SpecialOffer").gameObject.SetActive(true);
    }

    public void OpenDiscount() {
        // Does nothing once both discount purchase flags are 1; otherwise the panel opens only
        // while the cat state is 0.
        if (CryptoPrefs.GetInt("cat1_discount_onepay", 0) == 1 && CryptoPrefs.GetInt("cat1_discount_twopay", 0) == 1)
        {
            return;
        }
        if (_GameData.GetComponent<CatController>().CatStateAnima == 0)
        {
            UIRoot.Find("Discount").gameObject.SetActive(true);
            _GameData.GetComponent<AudioController>().PlayGameSound(10, 5);
        }
    }
}
