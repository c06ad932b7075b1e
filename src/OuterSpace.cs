/*
 * Runs one round of the space minigame. Awake and Restart reset state and begin play 3 s later by
 * setting GameType to 0, which Update, Player and MiniUGUIDrag all check. While playing, Update
 * spawns enemy groups every 2 s and counts down a two-minute timer. GameOver follows when HP
 * reaches 0 in HpChange or time runs out. It rates the round with one to three stars, stores the
 * earned amount, and Update then counts the shown reward up to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
public class OuterSpace : MonoBehaviour
{
    public int Score;
    private int Hp;
    private float EnemyTime;
    /// <summary>
    /// This count-up timer drops by 20 per second, so the shown reward advances one step about
    /// every 0.05 s.
    /// </summary>
    private float changeintime = 1;
    public GameObject player;
    public Text ScoreText;
    public GameObject[] HpIcon;
    private TimeSpan GameTime;//时间
    public int GameType;//0游戏中1游戏结束
    private float TimeLess;
    public Text LessTimeText;
    public List<GameObject> Stars;
    public Text Golds;
    public Text Exps;
    private bool IsTimeOver;

    private int now_gold;
    private int old_gold;
    private bool IsChange;
    /// <summary>
    /// Counts rounds lost on HP in this scene. Restart does not reset it, so the ad call in
    /// HpChange fires from the second loss on.
    /// </summary>
    private int LoseGame = 0;
    // Use this for initialization
    void Awake()
    {
        testLangu();
        Hp = 5;
        TimeLess = 1;
        ScoreShow();
        GameTime = new TimeSpan(0, 2, 0);
        GameType = 1;
        // Until StartGame runs, GameType 1 keeps spawning, firing, damage and dragging off.
        Invoke("StartGame", 3);
        PlayGameSound(6, 5);
        IsTimeOver = false;
        LoseGame = 0;
    }
    void StartGame()
    {
        GameType = 0;
    }
    public void QuitMiniGame()
    {
        // A stored flag of 0 goes to StartLoading and sets the gift flag; any other value goes to
        // the "loading" scene.
        if (CryptoPrefs.GetInt("cat1_minigame_loading", 0) == 0)
        {
            SceneManager.LoadScene("StartLoading");
            CryptoPrefs.SetInt("cat1_minigame_showgift", 1);
        }
        else
        {
            SceneManager.LoadScene("loading");
        }
    }
    public void Restart()
    {
        Hp = 5;
        Score = 0;
        TimeLess = 1;
        ScoreShow();
        ShowHpIcon(Hp);
        GameTime = new TimeSpan(0, 2, 0);
        GameType = 1;
        Invoke("StartGame", 3);
        PlayGameSound(6, 5);
        IsTimeOver = false;
        player.transform.localPosition = new Vector3(-776, 0, 0);
        GameObject.Find("Canvas").transform.Find("win").gameObject.SetActive(false);
    }

    public void AppearEnemy()
    {
        //一次出现一个敌人或者多个相同的敌人

        int num = 1;//一组敌人的个数
        // Integer Random.Range gives ids 1 to 4. Type 3 comes in groups of 4 to 6 and type 4 in
        // groups of 1 to 3; the others come alone.
        int enemyid = Random.Range(1, 5);
        if (enemyid == 3)
        {
            num = Random.Range(4, 7);
        }
        else if (enemyid == 4)
        {
            num = Random.Range(1, 4);
        }
        for (int i = 0; i < num; i++)
        {
            int randomy = Random.Range(-400, 400);
            GameObject go = Instantiate(Resources.Load("Enemys")) as GameObject;
            go.transform.SetParent(GameObject.Find("Canvas").transform);
            go.transform.localScale = new Vector3(2, 2, 2);
            // Each enemy spawns at x 1000 with its own random y in -400..399 and is aimed at the
            // player's current position.
            go.transform.localPosition = new Vector3(1000, randomy, 0);
            go.GetComponent<Enemy>().ShowEnemy(enemyid, player.transform.localPosition);
        }
    }
    public void HpChange(int value)
    {
        Hp += value;

        // Hp is clamped to 0..5, so ShowHpIcon needs at least five HpIcon entries.
        if (Hp > 5)
        {
            Hp = 5;
        }
        else if (Hp <= 0)
        {
            Hp = 0;
            LoseGame++;
            // From the second lost round, when Game_AD is 0, the current Android activity's
            // ShowADFailed method is called.
            if (LoseGame >= 2)
            {
                if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("ShowADFailed");
                }
            }
            GameOver();
        }
        ShowHpIcon(Hp);
    }
    void ShowHpIcon(int hpvalue)
    {
        // Hides every icon, then shows the first hpvalue ones; for example, Hp 3 leaves icons 0 to
        // 2 on.
        for (int i = 0; i < HpIcon.Length; i++)
        {
            HpIcon[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < hpvalue; i++)
        {
            HpIcon[i].gameObject.SetActive(true);
        }
    }
    public void ScoreShow()
    {
        ScoreText.text = Score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameType == 0)
        {
            // EnemyTime starts at 0, so the first group appears on the first playing frame and
            // then every 2 s.
            if (EnemyTime <= 0)
            {
                AppearEnemy();
                EnemyTime = 2;
            }
            else
            {
                EnemyTime -= Time.deltaTime;
            }
            if (GameTime.TotalSeconds > 0)
            {
                if (TimeLess > 0)
                {
                    TimeLess -= Time.deltaTime;
                }
                else
                {
                    TimeLess = 1;
                    GameTime -= new TimeSpan(0, 0, 1);
                    // Pads single-digit seconds, so 1 minute 5 seconds shows "1:05". The first
                    // update after start shows "1:59".
                    if (GameTime.Seconds < 10)
                    {
                        LessTimeText.text = GameTime.Minutes + ":0" + GameTime.Seconds;
                    }
                    else
                    {
                        LessTimeText.text = GameTime.Minutes + ":" + GameTime.Seconds;
                    }
                    if (!IsTimeOver)
                    {
                        if (GameTime.TotalSeconds == 1)
                        {
                            IsTimeOver = true;
                            PlayGameSound(5, 5);
                        }
                    }
                }
            }
            else
            {
                // This branch is reached the frame after time hits 0. Since a ranges over 1..5,
                // there is a 1 in 5 roll to call ShowADSuccess when Game_AD is 0. GameOver then
                // sets GameType to 1, so this branch does not run again.
                int a = Random.Range(1, 6);
                if (a == 1)
                {
                    if (CryptoPrefs.GetInt("Game_AD", 0) == 0)
                    {
                        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                        jo.Call("ShowADSuccess");
                    }
                }
                GameOver();
            }

        }
        else
        {
            if (IsChange)
            {
                // With a zero reward, IsChange stays set and nothing counts. Otherwise old_gold
                // rises by one per step until it equals now_gold, then both reset to 0 and
                // counting stops.
                if (now_gold > 0)
                {
                    if (old_gold != now_gold)
                    {
                        changeintime -= Time.deltaTime * 20;
                        if (changeintime < 0)
                        {
                            old_gold++;
                            Golds.text = "+" + old_gold;
                            Exps.text = "+" + old_gold;
                            changeintime = 1;
                        }
                    }
                    else
                    {
                        old_gold = now_gold = 0;
                        IsChange = false;
                    }
                }
            }
        }
    }
    public void GameOver()
    {
        GameType = 1;
        GameObject.Find("Canvas").transform.Find("win").gameObject.SetActive(true);
        // Stars depend on time left, not on score. More than 60 s left gives 1 star and 11%, 1 to
        // 60 s gives 2 stars and 12%, and no time left gives 3 stars and 13%. For example, Score
        // 250 with 90 s left earns 27.
        if (GameTime.TotalSeconds > 60)
        {
            ShowStar(1);
            now_gold = Score * 11 / 100;
        }
        else if (GameTime.TotalSeconds > 0 && GameTime.TotalSeconds <= 60)
        {
            ShowStar(2);
            now_gold = Score * 12 / 100;
        }
        else
        {
            ShowStar(3);
            now_gold = Score * 13 / 100;
        }
        // The labels start at 10% of Score and Update counts them up to now_gold after ShowChange.
        // With Score 250 they go from +25 to +27, and both labels show the same number.
        old_gold = Score / 10;
        Golds.text = "+" + Score / 10;
        Exps.text = "+" + Score / 10;
        // The same amount is added to experience and to gold. Without the cat1_property_exp key,
        // it goes to the nocatmini keys instead, which are created with the amount on first use.
        if (CryptoPrefs.HasKey("cat1_property_exp"))
        {
            CryptoPrefs.SetInt("cat1_property_exp", CryptoPrefs.GetInt("cat1_property_exp", 0) + now_gold);
            CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0) + now_gold);

        }
        else
        {
            if (!CryptoPrefs.HasKey("cat1_nocatmini_exp"))
            {
                CryptoPrefs.SetInt("cat1_nocatmini_exp", now_gold);
                CryptoPrefs.SetInt("cat1_nocatmini_golds", now_gold);
            }
            else
            {
                CryptoPrefs.SetInt("cat1_nocatmini_exp", CryptoPrefs.GetInt("cat1_nocatmini_exp", 0) + now_gold);
                CryptoPrefs.SetInt("cat1_nocatmini_golds", CryptoPrefs.GetInt("cat1_nocatmini_golds", 0) + now_gold);
            }
        }
    }
    void ShowStar(int type)
    {
        // Hides all stars, then reveals them 0.5 s apart starting at 1 s. ShowChange is scheduled
        // 0.1 s after the last star, so the count-up starts once the stars are shown.
        for (int i = 0; i < Stars.Count; i++)
        {
            Stars[i].gameObject.SetActive(false);
        }
        if (type == 1)
        {
            Invoke("ShowStar1", 1);
            Invoke("ShowChange", 1.1f);
        }
        else if (type == 2)
        {
            Invoke("ShowStar1", 1);
            Invoke("ShowStar2", 1.5f);
            Invoke("ShowChange", 1.6f);
        }
        else
        {
            Invoke("ShowStar1", 1);
            Invoke("ShowStar2", 1.5f);
            Invoke("ShowStar3", 2);
            Invoke("ShowChange", 2.1f);
        }
    }
    void ShowChange()
    {
        IsChange = true;
    }
    void ShowStar1()
    {
        Stars[0].gameObject.SetActive(true);
    }
    void ShowStar2()
    {
        Stars[1].gameObject.SetActive(true);
    }
    void ShowStar3()
    {
        Stars[2].gameObject.SetActive(true);
    }
    public void PlayGameSound(int id, float staytime, bool isloop = false)
    {
        GameObject go = Instantiate(Resources.Load("GameSound")) as GameObject;
        go.transform.SetParent(GameObject.Find("GameMusic").transform);
        go.GetComponent<GameSound>().GameSoundController(id, staytime, isloop);
    }
    void testLangu()
    {
        // Shows the _Cn and _C variants of the game-over title, experience label and buttons, and
        // hides the _En and _E ones.
        GameObject.Find("Canvas").transform.Find("win/Bg/GameOver_Cn").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("win/Bg/GameOver_En").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("win/Bg/Rewards/Exp_C").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("win/Bg/Rewards/Exp_E").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("win/Bg/Btn/Continiue_C").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("win/Bg/Btn/Continiue_E").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("win/Bg/Btn/Quit_C").gameObject.SetActive(true);
        GameObject.Find("Canvas").transform.Find("win/Bg/Btn/Quit_E").gameObject.SetActive(false);
    }
}
