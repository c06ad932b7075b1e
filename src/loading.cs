/*
 * Drives the title screen. Awake finds the Start, Select and Loading panels under the Canvas,
 * shows only Start, applies the saved music setting and sizes the backgrounds. start_game runs
 * once per IsStart guard. If a cat is already saved in CryptoPrefs it loads the StartLoading
 * scene; otherwise it opens the Select panel, where either buy button writes a fresh set of cat1
 * starting values through SelectCatBtn and then loads the same scene. On Android the class calls
 * named methods on the current activity for ads, more games and the back key, and the ReturnTT
 * dialog is shown and hidden by the public QuitCallBack, CloseReturn and ContinueReturn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {

    string _Name;
    AsyncOperation _Async;
    private Image loadingimg;
    private Transform UI_root;
    GameObject StartGame, LoadingGame, SelectGame;
    /// <summary>
    /// Public so it can be set from outside this class; SelectCatBtn stores it as player_cat1_catid
    /// when the save is created.
    /// </summary>
    public int cat_id;
    Button select_cat_btn;
    Button select_cat_btn_e;

    Text fillmengtext;

    float lashenheight;

    /// <summary>
    /// Set by start_game on its first run so later taps return at once; Awake sets it to false.
    /// </summary>
    bool IsStart;
    /// <summary>
    /// Set once SelectCatBtn has written the starting values, so a second click on either buy
    /// button does nothing.
    /// </summary>
    bool IsSelect;

    void Awake()
    {
        UI_root = GameObject.Find("Canvas").transform;

        StartGame = UI_root.Find("Start").gameObject;
        LoadingGame = UI_root.Find("Loading").gameObject;
        SelectGame = UI_root.Find("Select").gameObject;
        loadingimg = UI_root.Find("Loading/fillment").GetComponent<Image>();

        select_cat_btn = UI_root.Find("Select/Buy").GetComponent<Button>();
        select_cat_btn_e = UI_root.Find("Select/Buy_e").GetComponent<Button>();
        // Both language variants of the buy button share one handler, so either one writes the
        // same starting data.
        select_cat_btn.onClick.AddListener(SelectCatBtn);
        select_cat_btn_e.onClick.AddListener(SelectCatBtn);

        fillmengtext = UI_root.Find("Loading/Text").GetComponent<Text>();

        // Start is the only visible panel on entry; start_game later switches to Select or
        // Loading.
        StartGame.gameObject.SetActive(true);
        LoadingGame.gameObject.SetActive(false);
        SelectGame.gameObject.SetActive(false);

        // ShowMusic and testLangu both look up children through UI_root, so they must run after
        // UI_root is assigned above.
        ShowMusic();
        testLangu();

        float _standscale = 1f;
        float ratio = Screen.width / Screen.height;
        lashenheight = 980f * ratio / _standscale;

        // All three backgrounds get width 1920 and the height held in lashenheight.
        UI_root.Find("Start/Bg").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
        UI_root.Find("Select/Bg").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);
        UI_root.Find("Loading/BG").GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, lashenheight);

        // The icon side scales with a 1920-wide reference, e.g. 200 * 1080 / 1920 = 112 on a
        // 1080-wide screen; the int math truncates.
        int w = 200 * Screen.width / 1920;
        SetIconAD(w, w);
        IsStart = false;
    }

    /// <summary>
    /// Turns the icon size into an offset from the screen width and passes position and size to
    /// OpenIconAD as strings.
    /// </summary>
    private void SetIconAD(int w, int h)
    {
        int a = Screen.width - w;
        int b = Screen.width - w;
        OpenIconAD(a.ToString(), b.ToString(), w.ToString(), h.ToString());
    }

    private void OpenIconAD(string x, string y, string w, string h)
    {
    }

    /// <summary>
    /// The click sound plays on every platform, but the activity call to More is made only on
    /// Android.
    /// </summary>
    public void MoreGame()
    {
        UI_root.gameObject.GetComponent<LoadAudioController>().PlaySound(1);
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("More");
        }
    }

    public void LoadToMiniGame()
    {
        CryptoPrefs.SetInt("cat1_minigame_loading", 1);
        SceneManager.LoadScene("LoadingMini");
    }

    public void ShowOffer()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("showOffer");
        }
    }

    public void start_game()
    {
        if (IsStart)
        {
            return;
        }
        IsStart = true;
        UI_root.gameObject.GetComponent<LoadAudioController>().PlaySound(0);
        // GameMusic is kept alive across the scene load that may follow, so its object is not
        // destroyed with this scene.
        DontDestroyOnLoad(GameObject.Find("GameMusic"));
        CryptoPrefs.SetInt("cat1_minigame_showgift", 0);
        starttonext();
        // The main ad is requested only on Android and only while Game_AD reads 0, which is also
        // the default when the key is missing; SelectCatBtn writes it as 0 as well.
        if (Application.platform == RuntimePlatform.Android && CryptoPrefs.GetInt("Game_AD", 0) == 0)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("ShowADMain");
        }
    }

    void starttonext()
    {
        // Any stored player_cat1 key counts as an existing save; its value is not checked.
        if (CryptoPrefs.HasKey("player_cat1"))
        {
            load_main_game();
        }
        else
        {
            select_cat();
        }
    }

    /// <summary>
    /// Fixes the Select and Start panels to one set of labels: each plain variant (Buy, name,
    /// Logo_c, more/cn) is shown and each _e variant hidden, with no condition.
    /// </summary>
    void testLangu()
    {
        UI_root.Find("Select/Buy").gameObject.SetActive(true);
        UI_root.Find("Select/Buy_e").gameObject.SetActive(false);
        UI_root.Find("Select/Scroll View/cat_0/name").gameObject.SetActive(true);
        UI_root.Find("Select/Scroll View/cat_0/name_e").gameObject.SetActive(false);
        UI_root.Find("Select/Scroll View/cat_1/name").gameObject.SetActive(true);
        UI_root.Find("Select/Scroll View/cat_1/name_e").gameObject.SetActive(false);
        UI_root.Find("Select/Scroll View/cat_2/name").gameObject.SetActive(true);
        UI_root.Find("Select/Scroll View/cat_2/name_e").gameObject.SetActive(false);
        UI_root.Find("Start/Logo_c").gameObject.SetActive(true);
        UI_root.Find("Start/Logo_e").gameObject.SetActive(false);
        UI_root.Find("Start/more/cn").gameObject.SetActive(true);
    }

    /// <summary>
    /// The Loading panel is switched on before LoadScene, so it is what shows while StartLoading is
    /// loaded.
    /// </summary>
    void load_main_game()
    {
        StartGame.gameObject.SetActive(false);
        SelectGame.gameObject.SetActive(false);
        LoadingGame.gameObject.SetActive(true);
        SceneManager.LoadScene("StartLoading");
    }

    void select_cat()
    {
        StartGame.gameObject.SetActive(false);
        SelectGame.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds a new save: stores the cat id, sets each need to 20, starts with 10 money, 0 gold,
    /// level 1 and two magic uses, and sets both music and sound settings to 0, which ShowMusic
    /// treats as on.
    /// </summary>
    private void SelectCatBtn()
    {
        if (IsSelect)
        {
            return;
        }
        CryptoPrefs.SetString("player_cat1", "cat1");
        CryptoPrefs.SetInt("player_cat1_catid", cat_id);

        CryptoPrefs.SetInt("cat1_newplay_step", 0);

        CryptoPrefs.SetInt("cat1_state_eat", 20);
        CryptoPrefs.SetInt("cat1_state_play", 20);
        CryptoPrefs.SetInt("cat1_state_sleep", 20);
        CryptoPrefs.SetInt("cat1_state_bathe", 20);
        CryptoPrefs.SetInt("cat1_state_shit", 20);

        CryptoPrefs.SetInt("cat1_coin_golds", 0);
        CryptoPrefs.SetInt("cat1_coin_money", 10);
        CryptoPrefs.SetInt("cat1_coin_magic", 0);

        CryptoPrefs.SetInt("cat1_setting_music", 0);
        CryptoPrefs.SetInt("cat1_setting_sound", 0);

        CryptoPrefs.SetInt("cat1_property_cid", 0);
        CryptoPrefs.SetInt("cat1_property_exp", 0);
        CryptoPrefs.SetInt("cat1_property_level", 1);
        CryptoPrefs.SetInt("cat1_prop_food", 0);
        CryptoPrefs.SetInt("cat1_prop_litter", 0);
        CryptoPrefs.SetInt("cat1_prop_flowerbath", 0);
        CryptoPrefs.SetInt("cat1_magic_count", 2);

        CryptoPrefs.SetInt("Game_AD", 0);

        // Set before the scene load so a further click arriving before the switch is ignored.
        IsSelect = true;

        // Carry-over example: with cat1_nocatmini_exp 30 and cat1_nocatmini_golds 50, the new save
        // starts with exp 30 and golds 50 instead of 0, and both source keys go back to 0 so a
        // later new save does not copy them again. Golds are copied only when exp is nonzero.
        if (CryptoPrefs.HasKey("cat1_nocatmini_exp") && CryptoPrefs.GetInt("cat1_nocatmini_exp", 0) != 0)
        {
            CryptoPrefs.SetInt("cat1_property_exp", CryptoPrefs.GetInt("cat1_nocatmini_exp", 0));
            CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_nocatmini_golds", 0));
            CryptoPrefs.SetInt("cat1_nocatmini_exp", 0);
            CryptoPrefs.SetInt("cat1_nocatmini_golds", 0);
        }


        UI_root.gameObject.GetComponent<LoadAudioController>().PlaySound(1);
        load_main_game();
    }

    /// <summary>
    /// Any value other than 1, including a missing key, enables the AudioSource and shows the Music
    /// icon; Musicc is the icon shown while music is off.
    /// </summary>
    public void ShowMusic()
    {
        // The saved choice is shown: 1 is music off.
        if (CryptoPrefs.GetInt("cat1_setting_music", 0) == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            UI_root.Find("Start/Music").gameObject.SetActive(false);
            UI_root.Find("Start/Musicc").gameObject.SetActive(true);
        }
        else
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            UI_root.Find("Start/Music").gameObject.SetActive(true);
            UI_root.Find("Start/Musicc").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles between 0 and 1: a stored 0 or a missing key turns music off and saves 1, and any
    /// other value turns it on and saves 0. The click sound plays after the change.
    /// </summary>
    public void SetMusic()
    {
        int _music = 0;
        if (CryptoPrefs.HasKey("cat1_setting_music"))
        {
            _music = CryptoPrefs.GetInt("cat1_setting_music", 0);
        }

        if (_music == 0)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
            UI_root.Find("Start/Music").gameObject.SetActive(false);
            UI_root.Find("Start/Musicc").gameObject.SetActive(true);
            _music = 1;
        }
        else
        {
            _music = 0;
            gameObject.GetComponent<AudioSource>().enabled = true;
            UI_root.Find("Start/Music").gameObject.SetActive(true);
            UI_root.Find("Start/Musicc").gameObject.SetActive(false);
        }

        CryptoPrefs.SetInt("cat1_setting_music", _music);
        UI_root.gameObject.GetComponent<LoadAudioController>().PlaySound(1);
    }

    void Update()
    {
        // Escape is also the Android back key; it plays the click sound and, on Android only,
        // calls OnQuitLoad on the activity. The dialog itself is opened through QuitCallBack.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UI_root.gameObject.GetComponent<LoadAudioController>().PlaySound(1);
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("OnQuitLoad");
            }
        }
    }

    public void QuitCallBack()
    {
        UI_root.Find("ReturnTT").gameObject.SetActive(true);
    }

    public void CloseReturn()
    {
        UI_root.Find("ReturnTT").gameObject.SetActive(false);
    }

    public void ContinueReturn()
    {
        Application.Quit();
        UI_root.Find("ReturnTT").gameObject.SetActive(false);
    }
}
