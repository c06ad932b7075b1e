/*
 * Drives a virtual pet cat. Each frame, Update reads mouse clicks through raycasts and runs a
 * state machine. CatStateAnima picks the activity, CatAnimaStep tracks how far along it is, and
 * gameroot.roomid selects the room-specific block within each step. Most stages do not advance
 * inside Update; they advance through Invoke callbacks named by string, such as eattingend,
 * waitamoment, cattotoyend or endStateAnima, which later reset both counters to 0, so renaming any
 * of those methods silently breaks the timing. The main model in box walks by turning with
 * RotateToLookAt and then stepping toward a target, and toy play swaps box for a pre-built cat
 * copy whose textures SelectCatShow, CatDirty and CatClear keep matched to the saved cat id.
 * Stats, animation and sound come from the GameRoot, AnimationController and AudioController
 * components on the GameData object, while scene and UI objects are found by path under MainGame
 * and the Canvas.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Every public cat, toy, ball and door reference must be assigned in the Inspector, because each
/// is dereferenced without a check; bengcat is the one exception, since each use of it is guarded
/// by a null test.
/// </summary>
public class CatController : MonoBehaviour
{

    /// <summary>
    /// ray and hit are shared by every click handler in Update. Each Raycast overwrites hit, so its
    /// contents are only meaningful within the frame that produced them.
    /// </summary>
    private Ray ray;
    private RaycastHit hit;
    public GameObject PaoPao;//保存上身泡沫的物体
    public GameObject PaoPao1;//保存下身泡沫的物体
    /// <summary>
    /// fitcat only receives textures in SelectCatShow. It is left out of PutOnCloth, CatDirty and
    /// CatClear, so it never gets clothing or stains from this class.
    /// </summary>
    public GameObject fitcat;
    /// <summary>
    /// The main cat model. Walking, turning and room transitions change its position, rotation and
    /// scale, and every toy copy is placed at its transform when swapped in.
    /// </summary>
    public GameObject box;
    /// <summary>
    /// The toy ball used for ToyId 1. ball_path moves it, and its z coordinate decides both whether
    /// a tap may throw it and when a round of play ends.
    /// </summary>
    public GameObject ball;
    /// <summary>
    /// Shown in place of box while bathing. Its Animator plays the foam-clearing and touch
    /// reactions that state 30 triggers.
    /// </summary>
    public GameObject bathecat;
    /// <summary>
    /// boxcat, carcat, mousecat, teasercat and yarnball are the cat copies that turncattotoy shows
    /// for ToyId 2, 3, 4, 5 and 6 respectively, each starting its own Animator state.
    /// </summary>
    public GameObject boxcat;
    public GameObject carcat;
    public GameObject mousecat;
    public GameObject teasercat;
    public GameObject yarnball;
    /// <summary>
    /// These three copies receive textures and clothing along with the others, but turncattotoy
    /// never activates them; ToyId 7 to 9 call GameRoot methods instead.
    /// </summary>
    public GameObject caiqiu;
    public GameObject qiuqian;
    public GameObject huaticat;
    public GameObject bengcat;//本物体中引用的猫咪

    private int ToyId = 0; //正在使用哪个玩具 0没有玩具使用  1打球 2箱子 3小车 4老鼠 5逗猫棒 6毛线球
    /// <summary>
    /// The GameData object, looked up by name in Awake. Its AnimationController and AudioController
    /// components are fetched again on every use rather than cached.
    /// </summary>
    private GameObject _GameData;

    /// <summary>
    /// Transform of the Canvas. SleepBG, Hint, Fitting Room and GetChristmas are all reached by
    /// relative path under it.
    /// </summary>
    private Transform _UIRoot;

    /// <summary>
    /// Walk target for box. setTarPosition copies box's current height into it, and the walking
    /// code compares only x and z. Setting it to box's own position therefore stops the cat on the
    /// next frame.
    /// </summary>
    private Vector3 tarPosition;
    private Vector3 tarRound;

    //玩球
    private DateTime last_tap_time;
    /// <summary>
    /// Paired with last_tap_time for the bath double tap. last_tap_time starts at
    /// DateTime.MinValue, so the first tap after loading can never count as the second tap of a
    /// pair.
    /// </summary>
    private DateTime tap_time;
    /// <summary>
    /// Set by the first ball throw. While it is true, state 0 moves the ball with ball_path and
    /// slides box toward play_cat_position instead of running the normal walk. ballrest and the
    /// end-of-play methods clear it.
    /// </summary>
    private bool play_games = false;
    /// <summary>
    /// The spot where the cat runs to meet a thrown ball. setBallPosition places it in the same
    /// lane as the ball's landing point, but at z -1.
    /// </summary>
    private Vector3 play_cat_position;
    private Vector3 play_ball_position;
    /// <summary>
    /// The point that ball_path arcs the ball toward each frame. When it equals the ball's current
    /// position, the arc has zero length and the ball holds still; ReadyPlayBall relies on this.
    /// </summary>
    private Vector3 play_next_position;


    /// <summary>
    /// Alternation gate. setBallPosition runs only while this is false and then sets it;
    /// setCatPosition runs only while it is true and then clears it; touchball also sets it. As a
    /// result, a forward throw cannot follow another forward throw directly.
    /// </summary>
    private bool cat_turn = false; //到了要玩球的位置
    /// <summary>
    /// True while the cat is in the turning phase of a walk. RotateToLookAt clears it once the cat
    /// faces the target, and only after that does the walking code move box. Every click in states
    /// 0 and 104 sets it again.
    /// </summary>
    private bool cat_round = false;//正在转身
    /// <summary>
    /// Set when a walk or throw chase starts and cleared on arrival. All petting cases in state 0
    /// ignore clicks while it is true.
    /// </summary>
    private bool cat_moving = false; //播放得是移动状态

    //other
    private GameRoot gameroot;
    public openthedoor opendoors;//表示开冰箱门


    /// <summary>
    /// Root of the scene objects. Rooms, food, the gift box and effects are found under
    /// AllGameObject by hierarchy path, so renaming any of them in the scene breaks these Find
    /// calls.
    /// </summary>
    private GameObject MainGame;

    //马桶盖
    public Transform wc_door_close;
    /// <summary>
    /// wc_door_open and wc_door_close are marker transforms whose positions are the two end points
    /// of the door slide. wc_door_newposition holds whichever one is the current goal.
    /// </summary>
    public Transform wc_door_open;
    private Transform wc_door_newposition;

    //门-也是马桶盖
    public GameObject wc_door;//门

    public int CatTouchBall = 0; //猫已经玩球了多少次
    /// <summary>
    /// Besides the values in the comment above, Update also branches on 11, 30, 104 and 311. Click
    /// handlers set 100 and 103, which have no branch in Update, so while either is set only the
    /// door slide keeps running until some other caller writes this field.
    /// </summary>
    public int CatStateAnima = 0;//0待机 1特殊事件 2结束事件 为了方便动态生成特殊事件
    /// <summary>
    /// Progress within the current CatStateAnima. In state 1, steps 0 to 5 are active stages, and
    /// 10 is a holding value with no branch that waits for an Invoke callback. The gift flows use
    /// 11 to 13.
    /// </summary>
    private int CatAnimaStep = 0; //大步骤
    /// <summary>
    /// Request to start the run animation on the next moving frame. It is cleared as soon as run 0
    /// is played, so the animation starts once per walk.
    /// </summary>
    private bool turntorun=false;
    /// <summary>
    /// Limits RotateToLookAt to starting the run animation at most once during a turn. Every walk
    /// start resets it to false.
    /// </summary>
    private bool idletoturn=false;
    /// <summary>
    /// Master switch for most turn-then-move blocks. Those blocks run only while it is true and
    /// clear it on arrival; step 4 of the ball game is the exception and runs without checking it.
    /// </summary>
    private bool ismoving=false;
    /// <summary>
    /// True while wc_door is sliding toward wc_door_newposition. PutCatToWC and the litter-box
    /// click do not toggle the door during a slide.
    /// </summary>
    private bool iswcdoor_move;
    private bool iswcdoor_open = false;//是否打开了厕所门

    /// <summary>
    /// Chooses the eating callback in room 1. A value of 0 schedules eattingfood at 2.5 s; any
    /// other value schedules eattingother at 2 s.
    /// </summary>
    public int eatfoodtype = 0;

    /// <summary>
    /// Seconds accumulated while turning in RotateToLookAt. Past 3 s the cat snaps to face its
    /// target, and the counter resets to 0 on every snap.
    /// </summary>
    private float lookattime = 0;
    /// <summary>
    /// Toggles between 0 and 1, so successive taps on the bed alternate between Action75 and
    /// Action76.
    /// </summary>
    private int bedplayid = 0;//猫咪当前睡觉在玩啥

    /// <summary>
    /// Filled in hierarchy order by eattingother and drained from the front by killfood.
    /// </summary>
    private List<GameObject> bigfoods = new List<GameObject>();//临时保存喂食小猫的时候要显示的大食物



    // Use this for initialization
    void Awake()
    {
        // Because the walk target starts at the cat's own position, the walking code sees no
        // distance to cover until a click sets a new target.
        tarPosition = box.transform.position;
        play_ball_position = new Vector3(0.2f, 2f, -30f);
        // GameObject.Find only returns active objects, so MainGame, GameData and Canvas must be
        // active when this Awake runs.
        MainGame = GameObject.Find("MainGame");
        //初始化数据
        _GameData = GameObject.Find("GameData");
        _UIRoot = GameObject.Find("Canvas").transform;
        // This is the same GameData object that _GameData holds. GameRoot is cached here, while
        // the other components are fetched on each use.
        gameroot = GameObject.Find("GameData").GetComponent<GameRoot>();
    }
    /// <summary>
    /// Keeps box's current height, so a click point on a raised surface contributes only its x and
    /// z. Example: a hit at (3, 0.8, -5) with box at y 0 gives the target (3, 0, -5).
    /// </summary>
    void setTarPosition(Vector3 hitposition)
    {

        tarPosition.x = hitposition.x;
        tarPosition.z = hitposition.z;
        tarPosition.y = box.transform.position.y;
    }
    /// <summary>
    /// Calls OnLoadCloth on the playball component of the main cat and of every toy copy, so each
    /// listed object must carry one. fitcat and bathecat get no call, and bengcat is skipped when
    /// unassigned.
    /// </summary>
    public void PutOnCloth()
    {
        box.GetComponent<playball>().OnLoadCloth();
        boxcat.GetComponent<playball>().OnLoadCloth();
        carcat.GetComponent<playball>().OnLoadCloth();
        mousecat.GetComponent<playball>().OnLoadCloth();
        teasercat.GetComponent<playball>().OnLoadCloth();
        yarnball.GetComponent<playball>().OnLoadCloth();
        caiqiu.GetComponent<playball>().OnLoadCloth();
        qiuqian.GetComponent<playball>().OnLoadCloth();
        huaticat.GetComponent<playball>().OnLoadCloth();

        if (bengcat != null)
        {
            bengcat.GetComponent<playball>().OnLoadCloth();
        }
    }

    /// <summary>
    /// Reads the saved id player_cat1_catid (default 0) and builds resource paths by appending it
    /// to a fixed prefix. For example, id 2 gives CatMaterial/Cat/Cat02 for body and tongue and
    /// CatMaterial/Cat/Eye02 for both eyes. The 0 in the prefix is literal, so id 12 would give
    /// Cat012. Each object needs body, eye_l, eye_r and shetou children carrying
    /// SkinnedMeshRenderers. Reading renderer.material gives each renderer its own material
    /// instance.
    /// </summary>
    public void SelectCatShow()
    {
        fitcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        fitcat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        fitcat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        fitcat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));

        box.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        box.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        box.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        box.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        bathecat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        bathecat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        bathecat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        bathecat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        boxcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        boxcat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        boxcat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        boxcat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        carcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        carcat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        carcat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        carcat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        mousecat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        mousecat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        mousecat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        mousecat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        teasercat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        teasercat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        teasercat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        teasercat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        yarnball.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        yarnball.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        yarnball.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        yarnball.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        // The UI head icon uses State/headicon0 followed by the same id. bengcat is not retextured
        // in this method.
        GameObject.Find("Canvas").transform.Find("MainUI/head/head").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("State/headicon0" + CryptoPrefs.GetInt("player_cat1_catid", 0));

        caiqiu.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        caiqiu.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        caiqiu.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        caiqiu.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));


        qiuqian.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        qiuqian.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        qiuqian.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        qiuqian.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));

        huaticat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        huaticat.transform.Find("eye_l").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        huaticat.transform.Find("eye_r").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Eye0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        huaticat.transform.Find("shetou").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));

    }

    /// <summary>
    /// 让猫变脏
    /// </summary>
    public void CatDirty()
    {
        // Swaps only the body texture for its _stain variant; for example, id 1 loads
        // CatMaterial/Cat/Cat01_stain. Eyes and tongue keep their clean textures, and fitcat is
        // not touched.
        box.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        bathecat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        boxcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        carcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        mousecat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        teasercat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        yarnball.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        caiqiu.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        qiuqian.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        huaticat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        if (bengcat != null)
        {
            bengcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0) + "_stain");
        }

    }
    /// <summary>
    /// Undoes CatDirty by reloading the plain body texture on the same set of cats, including
    /// bengcat when it is assigned.
    /// </summary>
    public void CatClear()
    {
        box.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        bathecat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        boxcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        carcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        mousecat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        teasercat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        yarnball.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        caiqiu.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        qiuqian.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        huaticat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        if (bengcat != null)
        {
            bengcat.transform.Find("body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load<Texture>("CatMaterial/Cat/Cat0" + CryptoPrefs.GetInt("player_cat1_catid", 0));
        }
    }

    /// <summary>
    /// 显示玩具礼盒
    /// </summary>
    void showtimerewardeffect()
    {
        // Invoked 1 s after a successful gift box tap; reveals the inner gift model under the
        // animated box.
        MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive(true);
    }

    /// <summary>
    /// Invoked 1.8 s after the tap in state 11. Step 13 has no branch in Update, so the cat waits
    /// here until CloseTimeEffect restores the previous state.
    /// </summary>
    void showtimegotpropeffect()
    {
        gameroot.GotRewardTimeEffect();
        this.CatAnimaStep = 13;
    }

    /// <summary>
    /// 显示获得圣诞服界面
    /// </summary>
    void ShowChristmasUI()
    {
        // Same pattern for the Christmas gift in state 311: step 13 holds until CloseChirstmas
        // runs.
        gameroot.GotChritmasUI();
        this.CatAnimaStep = 13;
    }
    /// <summary>
    /// 点击领取圣诞服
    /// </summary>
    public void CloseChirstmas()
    {
        // Marks the clothing as owned in CryptoPrefs before the UI is hidden.
        CryptoPrefs.SetInt("cat1_christmas_cloth", 1);
        _UIRoot.Find("GetChristmas").gameObject.SetActive(false);
        // gameroot.oldstate is the state to return to. A value of 0 goes back to idle at step 0;
        // any other value resumes that state at step 1, so the step-0 setup of that state is not
        // run again.
        if (gameroot.oldstate == 0)
        {
            this.CatStateAnima = 0;
            this.CatAnimaStep = 0;
        }
        else
        {
            this.CatStateAnima = gameroot.oldstate;
            this.CatAnimaStep = 1;
        }

        // Hides the inner model shown by showtimerewardeffect, then the outer gift box object.
        MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive(false);

        MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击领取倒计时奖励
    /// </summary>
    public void CloseTimeEffect()
    {
        // Same state restore and gift hiding as CloseChirstmas; GotItFinish runs last, after the
        // gift objects are hidden.
        if (gameroot.oldstate == 0)
        {
            this.CatStateAnima = 0;
            this.CatAnimaStep = 0;
        }
        else
        {
            this.CatStateAnima = gameroot.oldstate;
            this.CatAnimaStep = 1;
        }

        MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe/Dummy001/GiftBox/liwuhe").gameObject.SetActive(false);

        MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").gameObject.SetActive(false);
        gameroot.GotItFinish();
    }

    /// <summary>
    /// Starts a door slide. Update then moves wc_door 0.1 units per frame toward newposition;
    /// Vector3.MoveTowards returns the target exactly once it is within one step, so the equality
    /// test there ends the slide. Calling this mid-slide simply retargets the door.
    /// </summary>
    void OpenOrCloseWC(Transform newposition)
    {
        wc_door_newposition = newposition;
        this.iswcdoor_move = true;

        _GameData.GetComponent<AudioController>().PlayGameSound(18, 5f, false);

    }
    /// <summary>
    /// Makes the target equal to the cat's position, so the walking code sees no distance left and
    /// stops moving box from the next frame.
    /// </summary>
    public void StopMove()
    {
        tarPosition = box.transform.position;
    }

    /// <summary>
    /// Parks the ball at (1, 0.35, -10.2) and clears cat_turn and play_games. setBallPosition can
    /// then run again, and state 0 stops driving ball_path.
    /// </summary>
    public void ballrest()
    {
        cat_turn = false;
        play_games = false;
        ball.transform.position = new Vector3(1f, 0.35f, -10.2f);
    }

    /// <summary>
    /// Throws the ball forward into one of four lanes and sends the cat after it. It does nothing
    /// while cat_turn is set, which is what stops a second forward throw.
    /// </summary>
    void setBallPosition()
    {
        if (cat_turn)
        {
            return;
        }
        // The hit flash stays visible for 0.5 s.
        BallEffectOpen();
        Invoke("BallEffectClose", 0.5f);

        play_games = true;
        // Integer Random.Range excludes 4, so the lane index is 0 to 3. The ball then lands at x
        // -2.2, -0.7, 0.8 or 2.3 with z 3, and the cat is sent to the same x at z -1.
        int random_index = UnityEngine.Random.Range(0, 4);
        play_next_position = new Vector3(-2.2f + random_index * 1.5f, 0.25f, 3f);
        play_cat_position = new Vector3(-2.2f + random_index * 1.5f, 0f, -1f);
        cat_turn = true; //这个会让猫咪朝向进行转身 也会令鱼消失
        // Re-enables the ball's rotation script, which ReadyPlayBall turned off.
        if (!ball.gameObject.GetComponent<ballrotate>().enabled)
        {
            ball.gameObject.GetComponent<ballrotate>().enabled = true;
        }

    }
    /// <summary>
    /// Sends the ball back toward the rear. A lane index of 0 to 3 gives x -2.2, -1.2, -0.2 or 0.8
    /// at z -27. Because -27 lies past -25, the arc will cross the line at which step 3 calls
    /// EndPlayBall unless a new target is set first. The method does nothing unless cat_turn was
    /// set by a throw or by touchball.
    /// </summary>
    public void setCatPosition()
    {
        if (!cat_turn)
        {
            return;
        }
        int random_index = UnityEngine.Random.Range(0, 4);
        play_next_position = new Vector3(-2.2f + random_index * 1f, 0.3f, -27f);
        cat_turn = false; //这个会让猫咪朝向进行转身 也会令鱼消失
    }
    /// <summary>
    /// 外面调过来让猫进入房间
    /// </summary>
    /// <param name="catposition"></param>
    /// <param name="catrotation"></param>
    /// <param name="scale"></param>
    public void CatInRooms(Vector3 catposition, Vector3 catrotation, Vector3 scale)
    {
        // These values are local to box's parent, so they place the cat relative to the room it is
        // entering.
        box.transform.localPosition = catposition;
        box.transform.localEulerAngles = catrotation;
        box.transform.localScale = scale;

        // Resets the walk target to the new spot. Without this, a still-set ismoving would pull
        // the cat back toward its old target in the previous room.
        tarPosition = box.transform.position;

    }

    //猫吃食物结束回调
    void eattingend()
    {
        // Invoked 12 s after eating begins in room 1; returns the cat to idle at step 0.
        this.CatStateAnima = 0;
        this.CatAnimaStep = 0;
    }
    //猫喝牛奶结束回调
    void happyeatend()
    {
        // Performs the same reset to idle as eattingend.
        this.CatStateAnima = 0;
        this.CatAnimaStep = 0;
    }
    //让猫等待一会儿
    void waitamoment()
    {
        // Moves state 1 to step 2 after a delay. In the bedroom it fires at 7 s, after which taps
        // can wake the cat; in the bathroom it fires at 15 s, after which the door closes and the
        // cat returns to idle.
        this.CatAnimaStep = 2;
    }

    void effect_sleep()
    {
        // Turned on together with waitamoment 7 s into sleeping. CatSleepEndTo and WakeUp turn it
        // off again.
        MainGame.transform.Find("AllGameObject/sleep_room/woshi/effect_sleep").gameObject.SetActive(true);
    }
    void effect_sleep_close()
    {
        MainGame.transform.Find("AllGameObject/sleep_room/woshi/effect_sleep").gameObject.SetActive(false);

    }
    /// <summary>
    /// Invoked 0.5 s after a lamp tap when Cat_Sleep_Value is above 99. The sleep overlay, which
    /// was flashed on, is closed here with the same sound, and the cat plays its refusal animation.
    /// </summary>
    void SleepBgClose()
    {
        _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);

        _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
        _GameData.GetComponent<AnimationController>().play("nottoeat");
    }
    /// <summary>
    /// Invoked 3 s after a too-tired cat has its overlay removed; puts the overlay back and replays
    /// the sound.
    /// </summary>
    void CatNotToStand()
    {

        _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(true);

        _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
    }

    public void CatSleepEndTo()
    {
        // Acts only while the cat is in its sleeping idle, so repeated taps during the wake-up
        // animation do nothing.
        if (!_GameData.GetComponent<AnimationController>().isAnimaType("sleepidle"))
        {
            return;
        }
        _GameData.GetComponent<AnimationController>().play("endsleep");
        effect_sleep_close();

        if (_UIRoot.Find("MainUI/SleepBG").gameObject.activeSelf)
        {
            _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
            _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
        }

        // CatFromBed restores scale 1.4 at 6 s. At 8 s endSleepNo decides whether the wake-up ends
        // immediately or after an extra animation.
        Invoke("endSleepNo", 8f);
        Invoke("CatFromBed", 6f);

    }

    /// <summary>
    /// Ends the sofa stay: the cat returns to idle, cat_body (hidden at jumpup) is shown again,
    /// GameRoot.catrest receives 1, and special_state is cleared.
    /// </summary>
    void endStateAnima()
    {
        this.CatStateAnima = 0;
        this.CatAnimaStep = 0;
        box.transform.Find("cat_body").gameObject.SetActive(true);
        gameroot.catrest(1);
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }
    /// <summary>
    /// Branches on the sleep stat. Below 50, the cat returns to idle at once. At 50 or more, it
    /// plays Action52 with cat sound 71, and endSleepEnough ends the state 7 s later, which is 15 s
    /// after waking began.
    /// </summary>
    void endSleepNo()
    {
        if (gameroot.Cat_Sleep_Value < 50)
        {
            this.CatStateAnima = 0;
            this.CatAnimaStep = 0;
            gameroot.catrest(1);
            _GameData.GetComponent<AnimationController>().special_state = 0;

        }
        else
        {
            _GameData.GetComponent<AnimationController>().play("Action52");
            _GameData.GetComponent<AudioController>().PlayCatSound(71);
            Invoke("endSleepEnough", 7f);
        }
    }
    void endSleepEnough()
    {
        this.CatStateAnima = 0;
        this.CatAnimaStep = 0;
        gameroot.catrest(1);
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }

    /// <summary>
    /// Plays the bowl-emptying animation, then passes the current eat value and that value plus
    /// FoodOfPen to value_change with 2; for example, Eat 40 and FoodOfPen 25 give (40, 65, 2).
    /// FoodOfPen is then zeroed, so the same portion is not counted by a later meal.
    /// </summary>
    public void eattingfood()
    {
        Animator food_Anima = MainGame.transform.Find("AllGameObject/eat_room/chufang/curfood").GetComponent<Animator>();
        food_Anima.Play("catfoodless");
        gameroot.value_change(gameroot.Cat_Eat_Value, gameroot.Cat_Eat_Value + gameroot.FoodOfPen, 2);
        _GameData.GetComponent<GameRoot>().FoodOfPen = 0;
    }

    /// <summary>
    /// Eats a large food model in pieces. The pieces are collected here and removed on a timer, and
    /// the eat stat is updated straight away.
    /// </summary>
    public void eattingother()
    {
        bigfoods.Clear();
        Transform bigfoodtransform = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood");
        // The last child of bigfood; with no children, bigfood itself, which has none to collect.
        GameObject fathergame = bigfoodtransform.gameObject;
        foreach (Transform childcomponent in bigfoodtransform)
        {
            fathergame = childcomponent.gameObject;
        }
        // Collects the pieces of that food model in hierarchy order; killfood removes them in the
        // same order.
        foreach (Transform childcomponent in fathergame.transform)
        {
            bigfoods.Add(childcomponent.gameObject);
        }
        //播放动画，然后删除
        Invoke("killfood", 1f);
        // The killfood calls at 1, 3 and 5 s each remove the first remaining piece, so a model
        // with three pieces disappears one piece at a time. killfoodparent at 6 s then clears
        // whatever is left under bigfood, including the model itself.
        Invoke("killfood", 3f);
        Invoke("killfood", 5f);
        Invoke("killfoodparent", 6f);

        // Same eat accounting as eattingfood, done immediately rather than when the pieces vanish.
        gameroot.value_change(gameroot.Cat_Eat_Value, gameroot.Cat_Eat_Value + gameroot.FoodOfPen, 2);
        _GameData.GetComponent<GameRoot>().FoodOfPen = 0;

    }

    /// <summary>
    /// Each call needs at least one entry left in bigfoods; three calls are scheduled per meal.
    /// </summary>
    void killfood()
    {
        Destroy(bigfoods[0]);
        bigfoods.RemoveAt(0);
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, so the loop still visits every child while
    /// destroying them.
    /// </summary>
    void killfoodparent()
    {
        Transform bigfoodtransform = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood");
        foreach (Transform childcomponent in bigfoodtransform)
        {

            Destroy(childcomponent.gameObject);

        }


    }
    /// <summary>
    /// Invoked a few seconds after a petting or refusal animation to clear special_state on
    /// AnimationController. CatStateAnima is left unchanged.
    /// </summary>
    void EndSpecialState()
    {
        _GameData.GetComponent<AnimationController>().special_state = 0;
    }

    /// <summary>
    /// Plays the bowl-filling animation on curfood; eattingfood later plays the emptying one.
    /// </summary>
    public void addfood()
    {
        Animator food_Anima = MainGame.transform.Find("AllGameObject/eat_room/chufang/curfood").GetComponent<Animator>();
        food_Anima.Play("catfoodadd");
    }

    /// <summary>
    /// Holds the step at 10, which Update does not handle, for 3 s. eattingState2 then returns to
    /// step 0 in whatever state is current at that moment.
    /// </summary>
    public void GoToEatingState()
    {
        CatAnimaStep = 10;
        _GameData.GetComponent<AnimationController>().special_state = 0;
        Invoke("eattingState2", 3f);
    }
    void eattingState2()
    {
        CatAnimaStep = 0;
    }

    public void selectfoodput(int foodid)
    {
        // These ids use ready-made models under foodmodel: the child named food_<id> is shown and
        // its siblings hidden, so id 17 shows food_17. All other ids are loaded from Resources
        // instead.
        if (foodid == 10 || foodid == 11 || foodid == 12 || foodid == 17 || foodid == 18 || foodid == 19 || foodid == 20)
        {
            GameObject foodpuaneffect = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodmodel").gameObject;
            foodpuaneffect.gameObject.SetActive(true);
            foodpuaneffect.GetComponent<Animator>().Play("putfood");
            foreach (Transform childcomponent in foodpuaneffect.transform)
            {
                if (childcomponent.name == "food_" + foodid)
                {
                    childcomponent.gameObject.SetActive(true);
                }
                else
                {
                    childcomponent.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // The old food is destroyed first. Because Destroy is deferred, the old child remains
            // under bigfood beside the new one until the end of this frame.
            Transform bigfoodtransform = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood");
            foreach (Transform childcomponent in bigfoodtransform)
            {
                Destroy(childcomponent.gameObject);
            }
            // Example: id 13 loads the prefab Foods/food_13, which must exist in a Resources
            // folder.
            GameObject food = Instantiate(Resources.Load("Foods/food_" + foodid)) as GameObject;
            food.transform.SetParent(bigfoodtransform.transform);
            // Resetting the local transform after SetParent puts the food exactly at bigfood's
            // origin, at unit scale and with no rotation.
            food.transform.localScale = new Vector3(1f, 1f, 1f);
            food.transform.localPosition = new Vector3(0f, 0f, 0f);
            food.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }

    }

    /// <summary>
    /// Hides the foodmodel effect that selectfoodput shows for the ready-made ids.
    /// </summary>
    public void endfoodput()
    {
        GameObject foodpuaneffect = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodmodel").gameObject;

        foodpuaneffect.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the pouring effect for a food type.
    /// </summary>
    public void putfoodeffect(int type)
    {
        // Types below 4 show the effect and the bowl contents through children named food_<type>;
        // type 0 plays sound 4, and any other type below 4 plays sound 5. Type 4 and above only
        // activate bigfood.
        if (type < 4)
        {
            GameObject foodpuaneffect = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodtexiao").gameObject;
            foodpuaneffect.gameObject.SetActive(true);
            foreach (Transform childcomponent in foodpuaneffect.transform)
            {
                if (childcomponent.name == "food_" + type)
                {
                    childcomponent.gameObject.SetActive(true);
                }
                else
                {
                    childcomponent.gameObject.SetActive(false);
                }
            }
            GameObject curfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/curfood").gameObject;
            curfood.gameObject.SetActive(true);
            foreach (Transform childcomponent in curfood.transform)
            {
                if (childcomponent.name == "food_" + type)
                {
                    childcomponent.gameObject.SetActive(true);
                }
                else
                {
                    childcomponent.gameObject.SetActive(false);
                }
            }
            if (type == 0)
            {
                _GameData.GetComponent<AudioController>().PlayGameSound(4, 5f, false);
            }
            else
            {
                _GameData.GetComponent<AudioController>().PlayGameSound(5, 5f, false);
            }
        }
        else
        {
            GameObject bigfood = MainGame.transform.Find("AllGameObject/eat_room/chufang/bigfood").gameObject;
            bigfood.gameObject.SetActive(true);
        }


    }
    public void endputfoodeffect()
    {
        GameObject foodpuaneffect = MainGame.transform.Find("AllGameObject/eat_room/chufang/foodtexiao").gameObject;
        foodpuaneffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Invoked 8 s into the toilet visit, together with the door opening.
    /// </summary>
    void finishwc()
    {
        gameroot.GoToShit();
    }
    /// <summary>
    /// Unlike PutCatToWC, this and toshitopen always retarget the door, even mid-slide, and set
    /// iswcdoor_open to match.
    /// </summary>
    void toshitclose()
    {
        OpenOrCloseWC(wc_door_close);
        iswcdoor_open = false;

    }
    void toshitopen()
    {
        OpenOrCloseWC(wc_door_open);
        iswcdoor_open = true;
    }
    /// <summary>
    /// 让猫去厕所
    /// </summary>
    public void PutCatToWC()
    {
        // A click during a slide leaves the door alone, but the lines below still start state 1.
        if (!iswcdoor_move)
        {
            if (!iswcdoor_open)
            {
                OpenOrCloseWC(wc_door_open);
                iswcdoor_open = true;
            }
            else
            {
                OpenOrCloseWC(wc_door_close);
                iswcdoor_open = false;
            }
        }


        // In room 3, step 0 of state 1 then runs the toilet timeline.
        this.CatStateAnima = 1;
        this.CatAnimaStep = 0;
    }

    /// <summary>
    /// 首先动画让猫变小，然后显示对应的玩具，猫执行动画
    /// </summary>
    public void turncattotoy()
    {
        // box is hidden for every ToyId. For 2 to 6, a copy takes its place at the same position
        // and rotation; for 7 to 9, GameRoot takes over.
        box.gameObject.SetActive(false);
        if (ToyId == 2)
        {
            boxcat.transform.position = box.transform.position;
            boxcat.transform.rotation = box.transform.rotation;
            boxcat.gameObject.SetActive(true);
            Animator anim = boxcat.GetComponent<Animator>();
            // Play with normalized time 0 restarts the clip from its first frame, and Update(0)
            // applies that pose immediately, so the copy does not show a stale pose for a frame.
            anim.Play("PlayBox", -1, 0f); anim.Update(0f);
        }
        else if (ToyId == 3)
        {
            carcat.transform.position = box.transform.position;
            carcat.transform.rotation = box.transform.rotation;

            carcat.gameObject.SetActive(true);
            Animator anim = carcat.GetComponent<Animator>();
            anim.Play("PlayCar", -1, 0f); anim.Update(0f);
        }
        else if (ToyId == 4)
        {
            mousecat.transform.position = box.transform.position;
            mousecat.transform.rotation = box.transform.rotation;

            mousecat.gameObject.SetActive(true);
            Animator anim = mousecat.GetComponent<Animator>();
            anim.Play("PlayMouse", -1, 0f); anim.Update(0f);
        }
        else if (ToyId == 5)
        {
            teasercat.transform.position = box.transform.position;
            teasercat.transform.rotation = box.transform.rotation;

            teasercat.gameObject.SetActive(true);
            Animator anim = teasercat.GetComponent<Animator>();
            anim.Play("PlayBang", -1, 0f); anim.Update(0f);
        }
        else if (ToyId == 6)
        {
            yarnball.transform.position = box.transform.position;
            yarnball.transform.rotation = box.transform.rotation;

            yarnball.gameObject.SetActive(true);
            Animator anim = yarnball.GetComponent<Animator>();
            anim.Play("PlayBall", -1, 0f); anim.Update(0f);
        }
        else if (ToyId == 7)
        {
            gameroot.GoToCaiBall();
        }
        else if (ToyId == 8)
        {
            gameroot.GoToSlider();
        }
        else if (ToyId == 9)
        {
            gameroot.GoToSwing();
        }


    }

    /// <summary>
    /// 复原猫贴图
    /// </summary>
    public void cattotoyend()
    {
        boxcat.transform.position = box.transform.position;
        boxcat.transform.rotation = box.transform.rotation;
        tarPosition = box.transform.position;
        box.gameObject.SetActive(true);
        boxcat.gameObject.SetActive(false);
        carcat.gameObject.SetActive(false);
        mousecat.gameObject.SetActive(false);
        teasercat.gameObject.SetActive(false);
        yarnball.gameObject.SetActive(false);

        StopMove(); //猫占位置不能再行走 
        this.ismoving = false;
        this.cat_moving = false;
        _GameData.GetComponent<AnimationController>().play("idle0");
        CatStateAnima = 0;
        CatAnimaStep = 0;

        // value_change receives the play value and that value plus the Hunger field of the toy's
        // Res.ToyInfos entry. The entry is read before ToyId is reset to 0, which is why these two
        // lines must stay in this order.
        gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
        ToyId = 0;


    }

    /// <summary>
    /// Editor调用的测试玩玩具
    /// </summary>
    /// <param name="toy_id"></param>
    public void testplaytoy(int toy_id)
    {
        // Starts state 1 at step 0 with all walk flags set the way a click sets them. In room 4
        // the cat then turns, runs to the toy spot and plays toy_id.
        ToyId = toy_id;
        CatStateAnima = 1;
        CatAnimaStep = 0;

        ismoving = true;
        cat_round = true;
        cat_moving = true;
        idletoturn = false;
        turntorun = true;
    }


    /// <summary>
    /// Invoked 3 s after jumpbed; CatFromBed later restores scale 1.4 when the cat wakes.
    /// </summary>
    void CatToBed()
    {
        box.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }
    void CatFromBed()
    {
        box.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
    }
    /// <summary>
    /// Invoked 12 s after gotowc starts, following CatToWC's scale 2.5 at 1 s.
    /// </summary>
    void CatFromWC()
    {
        box.transform.localScale = new Vector3(2.8f, 2.8f, 2.8f);
    }

    void CatToWC()
    {
        box.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
    }

    /// <summary>
    /// 点加猫的结束睡觉的界面
    /// </summary>
    public void WakeUp()
    {
        // Same wake sequence as CatSleepEndTo, but without the sleepidle check, and CatFromBed
        // fires at 5 s instead of 6.
        _GameData.GetComponent<AnimationController>().play("endsleep");
        effect_sleep_close();

        if (_UIRoot.Find("MainUI/SleepBG").gameObject.activeSelf)
        {
            _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
            _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
        }

        Invoke("endSleepNo", 8f);
        Invoke("CatFromBed", 5f);

    }



    /// <summary>
    /// 玩球的动画开始
    /// </summary>
    public void ReadyPlayBall()
    {
        // Step 0 of the ball game calls this on every frame of the walk, so the ball stays parked
        // at (2, 1, -17) until the cat arrives.
        box.GetComponent<Collider>().enabled = true;
        box.transform.Find("cat_body").gameObject.SetActive(false);
        ball.gameObject.SetActive(true);
        ball.transform.position = new Vector3(2f, 1f, -17f);
        // With the target equal to the position, ball_path's arc has no length and the ball holds
        // still.
        play_next_position = new Vector3(2f, 1f, -17f);
        // The ball's collider stays off until cantouchball runs in step 2, so the ball cannot be
        // tapped while the cat is still walking or turning.
        ball.gameObject.GetComponent<Collider>().enabled = false;
        ball.gameObject.GetComponent<ballrotate>().enabled = false;
        ball.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    void cantouchball()
    {
        ball.gameObject.GetComponent<Collider>().enabled = true;
    }



    /// <summary>
    /// Flashes the finish_ball child with sound 0. Each call here is paired with an Invoke of
    /// BallEffectClose.
    /// </summary>
    void BallEffectOpen()
    {
        ball.transform.Find("finish_ball").gameObject.SetActive(true);
        _GameData.GetComponent<AudioController>().PlayGameSound(0, 5f, false);
    }
    void BallEffectClose()
    {
        ball.transform.Find("finish_ball").gameObject.SetActive(false);

    }


    /// <summary>
    /// 一局玩球结束，开始猫咪朝向的转向，猫咪会挪回原来的位置
    /// </summary>
    public void EndPlayBall()
    {
        // Reverses ReadyPlayBall's collider and cat_body changes and sets step 4, in which the cat
        // turns and runs back to (0.11, 0, -16.37).
        box.GetComponent<Collider>().enabled = false;
        box.transform.Find("cat_body").gameObject.SetActive(true);
        CatAnimaStep = 4;
        // Resetting the touch count here means the next round starts counting from 0.
        CatTouchBall = 0;
        cat_moving = false;
        play_games = false;
        cat_round = true;
        ball.gameObject.SetActive(false);
        tarPosition = box.transform.position;
        // Credits play using the toy entry for the current ToyId, which is 1 during the ball game.
        gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
        _GameData.GetComponent<AnimationController>().play("run 0");
        print("结束打球后");
    }

    //抓球游戏结束 
    public void EndCaiBall()
    {
        // The play value uses the current ToyId before it is overwritten with 1. Setting ToyId 1,
        // state 1 and step 4 reuses the ball game's walk-back: step 4 returns the cat to the toy
        // spot, then step 5 turns it and RestPlayBall sets idle.
        gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
        ToyId = 1;
        CatAnimaStep = 4;
        CatStateAnima = 1;
        cat_moving = false;
        play_games = false;
        cat_round = true;
        tarPosition = box.transform.position;
        _GameData.GetComponent<AnimationController>().play("run 0");
        print("结束打球后");
    }

    //结束秋千
    public void EndSwing()
    {
        // Unlike EndCaiBall, this goes straight to idle with no walk back, after crediting play
        // with the current ToyId and clearing every walk flag.
        gameroot.value_change(gameroot.Cat_Play_Value, gameroot.Cat_Play_Value + Res.ToyInfos[ToyId].Hunger, 1);
        ToyId = 0;
        CatAnimaStep = 0;
        CatStateAnima = 0;
        ismoving = false;
        cat_moving = false;
        play_games = false;
        cat_round = false;
        _GameData.GetComponent<AnimationController>().play("idle0");
    }

    /// <summary>
    /// Final stage of ball play, reached from step 5. It leaves cat_round true, so the next walk
    /// begins with a turn.
    /// </summary>
    void RestPlayBall()
    {
        CatStateAnima = 0;
        CatAnimaStep = 0;
        cat_moving = false;
        play_games = false;
        cat_round = true;
        _GameData.GetComponent<AnimationController>().play("idle0");
        ToyId = 0;
    }
    /// <summary>
    /// 猫咪和球碰既可回调这个函数
    /// </summary>
    public void touchball()
    {
        box.transform.rotation = new Quaternion(0, 180f, 0, box.transform.rotation.w);
        _GameData.GetComponent<AnimationController>().play("ballup");
        CatTouchBall++;
        // Setting cat_turn lets setCatPosition send the ball back to the rear.
        cat_turn = true;

        Invoke("BallEffectOpen", 0.4f);
        Invoke("BallEffectClose", 1f);
        // The round ends 0.6 s after the 6th touch while cat1_newplay_step is 12, and after the
        // 12th touch otherwise.
        if (CryptoPrefs.GetInt("cat1_newplay_step", 0) == 12)
        {
            if (CatTouchBall >= 6)
            {
                Invoke("EndPlayBall", 0.6f);
            }
        }
        else
        {
            if (CatTouchBall >= 12)
            {
                Invoke("EndPlayBall", 0.6f);
            }
        }


    }

    /// <summary>
    /// Invoked 2 s into jumpup on the sofa. cattobig restores the larger scale 1 s after jumpdown.
    /// </summary>
    void cattolittle()
    {
        box.transform.localScale = new Vector3(2f, 2f, 2f);

    }
    void cattobig()
    {
        box.transform.localScale = new Vector3(2.3f, 2.3f, 2.3f);

    }

    /// <summary>
    /// Splash sound, played 0.8 s after the fish starts its jump.
    /// </summary>
    void fishdownwater()
    {                    //鱼缸 鱼下去    
        _GameData.GetComponent<AudioController>().PlayGameSound(9, 5f, false);
    }

    /// <summary>
    /// 逻辑方法
    /// </summary>
    void Update()
    {

        // This branch runs every frame while an activity is active. Each step checks roomid again,
        // so a change of room during an activity changes which block runs.
        if (CatStateAnima == 1)
        {
            // The want bubble and flies are hidden on every frame of the activity.
            MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
            MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);

            //执行动画里的逻辑了，包括到达目的地的时间，动画的播放和结束 回到CatAnimaStep=3为另一个分支了
            if (CatAnimaStep == 0)
            {
                //猫的动作
                if (gameroot.roomid == 1)
                {
                    // Waits for the idle animation before starting, so a click made during another
                    // animation is deferred rather than dropped.
                    if (_GameData.GetComponent<AnimationController>().isIdle())
                    {
                        _GameData.GetComponent<AnimationController>().play("eatting");
                        MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
                        CatAnimaStep = 1;
                        if (eatfoodtype == 0)
                        {
                            Invoke("eattingfood", 2.5f);
                        }
                        else
                        {
                            Invoke("eattingother", 2f);
                        }

                    }
                }
                else if (gameroot.roomid == 0)
                {
                    // Sofa sequence: jumpup plays, the scale changes to 2 at 2 s, and cat_body
                    // stays hidden until endStateAnima shows it again.
                    if (_GameData.GetComponent<AnimationController>().isIdle())
                    {
                        _GameData.GetComponent<AnimationController>().play("jumpup");
                        Invoke("cattolittle", 2f);
                        CatAnimaStep = 1;
                        box.transform.Find("cat_body").gameObject.SetActive(false);
                    }
                }
                else if (gameroot.roomid == 2)
                {
                    // The bedroom sequence starts without waiting for idle: the overlay is shown,
                    // jumpbed plays, and the scale changes to 1.2 at 3 s.
                    _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(true);
                    _GameData.GetComponent<AnimationController>().play("jumpbed");
                    Invoke("CatToBed", 3f);
                    CatAnimaStep = 1;
                }

                else if (gameroot.roomid == 3)
                {
                    // Toilet timeline, measured from this frame: scale 2.5 at 1 s, door closes at
                    // 3.6 s, door opens and finishwc runs at 8 s, scale 2.8 at 12 s.
                    _GameData.GetComponent<AnimationController>().play("gotowc");
                    Invoke("finishwc", 8f);
                    Invoke("toshitclose", 3.6f);
                    Invoke("toshitopen", 8f);
                    Invoke("CatToWC", 1f);
                    Invoke("CatFromWC", 12f);
                    CatAnimaStep = 1;
                }
                else if (gameroot.roomid == 4)
                {
                    //点击屏幕，到达指定位置方法与动画 
                    if (ToyId == 1)
                    {//打球
                        // Arrival is tested by exact equality with the target set below. It works
                        // because the movement code snaps the position onto the target once it is
                        // within 0.3.
                        if (box.transform.position == new Vector3(0.1101f, 0f, -1f))
                        {
                            cat_moving = false;
                            cat_round = true;
                            CatAnimaStep = 1;
                            return;
                        }
                        else
                        {
                            setTarPosition(new Vector3(0.1101f, 0f, -1f));
                        }
                        // Called on every frame of the walk, keeping the ball parked and
                        // untouchable.
                        ReadyPlayBall();
                    }
                    else
                    {
                        // Every toy other than the ball is played at (0.11, 0, -16.37), the same
                        // spot the ball game returns to in step 4.
                        if (box.transform.position == new Vector3(0.11f, 0f, -16.37f))
                        {
                            cat_moving = false;
                            cat_round = true;
                            CatAnimaStep = 1;
                            return;
                        }
                        else
                        {
                            setTarPosition(new Vector3(0.11f, 0f, -16.37f));
                        }
                    }
                    // Without ismoving, nothing moves and step 0 repeats each frame until a caller
                    // such as testplaytoy sets it.
                    if (ismoving)
                    {
                        if (cat_round)
                        {
                            turntorun = false;
                            RotateToLookAt(tarPosition, 150.0f);
                        }
                        else //播放移动动画
                        {
                            // Each frame moves 0.2 units, twice the state-0 speed; at 60 frames
                            // per second that is 12 units a second. Once the cat is within 0.3 of
                            // the target it snaps onto it, so the exact-position checks can
                            // succeed.
                            if (tarPosition.x != box.transform.position.x || tarPosition.z != box.transform.position.z)
                            {
                                box.transform.position = Vector3.MoveTowards(box.transform.position, tarPosition, 0.2f);
                                float mag = (box.transform.position - tarPosition).magnitude;
                                if (mag > -0.3 && mag < 0.3)
                                {
                                    box.transform.position = tarPosition;
                                }
                                if (turntorun)
                                {
                                    _GameData.GetComponent<AnimationController>().play("run 0");
                                    turntorun = false;
                                    print("开始奔跑~————————");
                                }
                            }
                            else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0")) //到达目的地了播放idle
                            {
                                // Arrival is accepted here only while run 0 is still playing. If
                                // another animation has taken over, this branch waits, and the
                                // exact-position check at the top ends the step instead.
                                _GameData.GetComponent<AnimationController>().play("idle0");
                                cat_moving = false;
                                ismoving = false;
                                cat_round = true;
                                CatAnimaStep = 1;
                            }
                        }

                    }
                }

            }
            else if (CatAnimaStep == 1)
            {// 执行动画 1/5imes 动画播放   3秒 动画完成（多为idle）跳转到2

                // Room 1 only schedules the end of eating at 12 s and holds at step 10; Update
                // does nothing more until eattingend resets the state.
                if (gameroot.roomid == 1)
                {
                    Invoke("eattingend", 12f);
                    CatAnimaStep = 10;
                }
                else if (gameroot.roomid == 0)
                {
                    // Taps are handled only once the sofa animation is running, so taps made
                    // during jumpup are ignored.
                    if (_GameData.GetComponent<AnimationController>().isAnimaType("sofa"))
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                            {
                                if (hit.collider.name == "jumpdown")
                                {
                                    _GameData.GetComponent<AnimationController>().play("jumpdown");
                                    // jumpdown: the scale returns to 2.3 at 1 s, then
                                    // endStateAnima ends the sofa stay at 1.5 s.
                                    Invoke("endStateAnima", 1.5f);
                                    Invoke("cattobig", 1f);
                                }
                                else if (hit.collider.name == "Fish_Animation")
                                {
                                    //点击猫咪旁边的鱼
                                    Animator fish = MainGame.transform.Find("AllGameObject/living_room/keting/Fish_Animation").GetComponent<Animator>();
                                    // A tap while the fish is already in jump returns early, so
                                    // one jump yields only one GotFishReward call.
                                    if (fish.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                                    {
                                        return;
                                    }
                                    fish.Play("jump");
                                    _GameData.GetComponent<AudioController>().PlayGameSound(2, 5f, false);
                                    Invoke("fishdownwater", 0.8f);
                                    gameroot.GotFishReward();
                                }
                            }
                        }
                    }
                }
                else if (gameroot.roomid == 2)
                {
                    // Both callbacks fire at 7 s: the sleep effect appears, and step 2 enables
                    // waking by tap. Step 10 holds the state in between.
                    Invoke("waitamoment", 7f);
                    Invoke("effect_sleep", 7f);
                    CatAnimaStep = 10;
                }
                else if (gameroot.roomid == 3)
                {
                    // Step 3 has no room-3 branch, so this is simply a 15 s wait until waitamoment
                    // sets step 2.
                    Invoke("waitamoment", 15f);
                    CatAnimaStep = 3;
                }
                else if (gameroot.roomid == 4)
                {
                    if (ToyId == 1)
                    {
                        // The ball game snaps to face -z at once. Other toys turn gradually toward
                        // the point at z -30 in line with the cat and move on only once
                        // RotateToLookAt clears cat_round.
                        box.transform.LookAt(new Vector3(0.111f, 0f, -30f));
                        cat_round = false;
                        CatAnimaStep = 2;
                    }
                    else
                    {

                        RotateToLookAt(new Vector3(box.transform.position.x, box.transform.position.y, -30f), 150.0f);
                        if (!cat_round)
                        {
                            CatAnimaStep = 2;
                        }
                    }

                }
            }
            else if (CatAnimaStep == 2) //执行动画 2 ，动画已播放完毕，处理动画结束后的状态 设置4
            {

                // Ends the toilet visit: the door closes, the cat returns to idle, and
                // special_state is cleared.
                if (gameroot.roomid == 3)
                {
                    toshitclose();
                    //马桶关闭
                    this.CatStateAnima = 0;
                    this.CatAnimaStep = 0;
                    _GameData.GetComponent<AnimationController>().special_state = 0;
                }
                else if (gameroot.roomid == 4)
                {
                    //点击屏幕，到达指定位置方法与动画 
                    if (ToyId == 1)
                    {//打球
                        // Ball game: the ball becomes tappable, and step 3 handles throws from now
                        // on.
                        cantouchball();
                        CatAnimaStep = 3;
                    }
                    else
                    {
                        // ToyId 7 to 9 hand off to GameRoot inside turncattotoy and get no
                        // cattotoyend here; step 3 has nothing for them either.
                        turncattotoy();
                        // Each toy gets its own play length: car, teaser and yarn ball 10s, box 9s,
                        // mouse 4.5s.
                        if (ToyId == 3 || ToyId == 5 || ToyId == 6)
                        {
                            Invoke("cattotoyend", 10f);
                        }
                        else if (ToyId == 2)
                        {
                            Invoke("cattotoyend", 9f);
                        }
                        else if (ToyId == 4)
                        {
                            Invoke("cattotoyend", 4.5f);
                        }
                        CatAnimaStep = 3;
                    }

                }


                // Click handling in step 2 runs for every room, in addition to the room blocks
                // above.
                if (Input.GetMouseButtonDown(0))
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {


                        if (gameroot.roomid == 0)
                        {
                            if (hit.collider.name == "jumpdown")
                            {
                                _GameData.GetComponent<AnimationController>().play("jumpdown");
                                Invoke("endStateAnima", 1.5f);
                            }
                        }
                        else if (gameroot.roomid == 2)
                        {
                            // Layer 5 is Unity's built-in UI layer; hits on it return early, so
                            // taps on UI objects do not wake the cat.
                            if (hit.collider.gameObject.layer == 5)
                            {
                                print("layer====5");
                                return;
                            }
                            else if (hit.collider.name == "sleep_lighting")
                            {
                                // With sleep below 20 the cat refuses to get up: nogetup plays,
                                // the overlay is removed and restored 3 s later by CatNotToStand,
                                // and the Hint panel shows a message picked by cat id 0, 1 or any
                                // other id.
                                if (gameroot.Cat_Sleep_Value < 20)
                                { //小于20时的表现
                                    _GameData.GetComponent<AnimationController>().play("nogetup");
                                    if (_UIRoot.Find("MainUI/SleepBG").gameObject.activeSelf)
                                    {
                                        _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(false);
                                        _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
                                        Invoke("CatNotToStand", 3f);
                                    }

                                    _UIRoot.Find("Hint").gameObject.SetActive(true);
                                    if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 0)
                                    {
                                        _UIRoot.Find("Hint/wantplay/Text").GetComponent<UnityEngine.UI.Text>().text = ("茉莉累了");
                                    }
                                    else if (CryptoPrefs.GetInt("player_cat1_catid", 0) == 1)
                                    {
                                        _UIRoot.Find("Hint/wantplay/Text").GetComponent<UnityEngine.UI.Text>().text = ("贝拉累了");
                                    }
                                    else
                                    {
                                        _UIRoot.Find("Hint/wantplay/Text").GetComponent<UnityEngine.UI.Text>().text = ("克洛伊累了");
                                    }
                                    _UIRoot.Find("Hint/wantplay/Text2").GetComponent<UnityEngine.UI.Text>().text = ("来一瓶能量药水吧！");
                                    return;
                                }
                                //关闭猫床睡觉界面
                                CatSleepEndTo();

                            }

                        }
                    }
                }
            }
            else if (CatAnimaStep == 3)
            { //猫咪已经移动到了指定的位置 然后开始触发玩球的逻辑 到达指定CatTouchBall次数后 碰球回调 手动设置 CatAnimaStep值成4 开始让猫移动位置 到达终点 回调 EndPlayBall 结束动画 设置CatAnimaStep值成0 

                if (gameroot.roomid == 4)
                {
                    if (ToyId == 1)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                            {
                                if (hit.collider.name == "ball")
                                {
                                    // Only a ball with z below -9.5 can be thrown. A ball heading
                                    // forward, or resting near z 3, ignores taps.
                                    if (ball.transform.position.z < -9.5)
                                    {
                                        setBallPosition();
                                        // The throw also starts a chase toward play_cat_position,
                                        // beginning with a turn.
                                        ismoving = true;
                                        cat_round = true;
                                        cat_moving = true;
                                        idletoturn = false;
                                        turntorun = true;
                                    }

                                }
                            }
                        }
                        // The ball advances along its arc on every frame of step 3, whether or not
                        // it was tapped.
                        ball_path();
                        //猫咪转向球
                        if (ismoving)
                        {
                            if (cat_round)
                            {
                                turntorun = false;
                                RotateToLookAt(play_cat_position, 150.0f);

                            }
                            else //播放移动动画
                            {
                                if (play_cat_position.x != box.transform.position.x || play_cat_position.z != box.transform.position.z)
                                {
                                    // The chase moves 0.1 units per frame with a 0.2 snap, half
                                    // the speed of the walk to the toy spot.
                                    box.transform.position = Vector3.MoveTowards(box.transform.position, play_cat_position, 0.1f);
                                    float mag = (box.transform.position - play_cat_position).magnitude;
                                    if (mag > -0.2 && mag < 0.2)
                                    {
                                        box.transform.position = play_cat_position;
                                    }
                                    if (turntorun)
                                    {
                                        _GameData.GetComponent<AnimationController>().play("run 0");
                                        turntorun = false;
                                        print("开始奔跑~————————");
                                    }
                                }
                                else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0")) //到达目的地了播放idle
                                {
                                    _GameData.GetComponent<AnimationController>().play("idle0");
                                    cat_moving = false;
                                    ismoving = false;
                                    cat_round = true;
                                }
                            }

                        }
                        // A ball that passes z -25 ends the round, even before the touch count is
                        // reached.
                        if (ball.transform.position.z < -25f)
                        {
                            EndPlayBall();
                        }
                    }
                }

            }
            else if (CatAnimaStep == 4)
            {//回到初始位置不玩球了 
                if (gameroot.roomid == 4)
                {
                    if (ToyId == 1)
                    {
                        // Same walk as step 0, but back to the toy spot. It does not check
                        // ismoving, so the turn and run start from EndPlayBall's cat_round alone.
                        if (box.transform.position == new Vector3(0.11f, 0f, -16.37f))
                        {
                            cat_moving = false;
                            cat_round = true;
                            CatAnimaStep = 5;
                            return;
                        }
                        else
                        {
                            setTarPosition(new Vector3(0.11f, 0f, -16.37f));
                        }
                        if (cat_round)
                        {
                            turntorun = false;
                            RotateToLookAt(tarPosition, 150.0f);
                        }
                        else //播放移动动画
                        {
                            if (tarPosition.x != box.transform.position.x || tarPosition.z != box.transform.position.z)
                            {
                                box.transform.position = Vector3.MoveTowards(box.transform.position, tarPosition, 0.2f);
                                float mag = (box.transform.position - tarPosition).magnitude;
                                if (mag > -0.3 && mag < 0.3)
                                {
                                    box.transform.position = tarPosition;
                                }
                                if (turntorun)
                                {
                                    _GameData.GetComponent<AnimationController>().play("run 0");
                                    turntorun = false;
                                    print("开始奔跑~————————");
                                }
                            }
                            else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0")) //到达目的地了播放idle
                            {
                                _GameData.GetComponent<AnimationController>().play("idle0");
                                cat_moving = false;
                                ismoving = false;
                                cat_round = true;
                                CatAnimaStep = 5;
                            }
                        }
                    }

                }
            }
            else if (CatAnimaStep == 5)
            {
                if (gameroot.roomid == 4)
                {
                    if (ToyId == 1)
                    {
                        // Faces the cat toward -z, then RestPlayBall returns it to idle.
                        box.transform.LookAt(new Vector3(0.11f, 0f, -30f));

                        RestPlayBall();
                    }
                } //转向门口  等待点击动作再次回到CatStateAnima=0的时刻拉
            }


        }
        else if (CatStateAnima == 311)
        {
            //圣诞节点击礼盒获得衣服
            if (CatAnimaStep == 0)
            {
                // Any tap on GiftBox plays sound 3, but only a box in giftboxidle opens, so taps
                // during its touch animation only make the sound.
                if (Input.GetMouseButtonDown(0))
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        if (hit.collider.name == "GiftBox")
                        {
                            Animator giftbox = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
                            AnimatorStateInfo state = giftbox.GetCurrentAnimatorStateInfo(0);
                            _GameData.GetComponent<AudioController>().PlayGameSound(3, 5f, false);
                            if (state.IsName("giftboxidle"))
                            {
                                giftbox.Play("giftboxtouch");
                                _GameData.GetComponent<AudioController>().PlayGameSound(32, 5f, false);
                                Invoke("showtimerewardeffect", 1f);
                                CatAnimaStep = 11;
                            }
                        }
                    }
                }
            }

            // This is a separate if, so in room 0 the 1.8 s ShowChristmasUI delay starts in the
            // same frame as the tap. In other rooms, step 11 holds until roomid becomes 0.
            if (CatAnimaStep == 11)
            {
                if (gameroot.roomid == 0)
                {
                    Invoke("ShowChristmasUI", 1.8f);
                    CatAnimaStep = 12;
                }
            }


        }
        else if (CatStateAnima == 11)
        {//时间域值
            // Same gift flow as state 311, except that taps count only in room 0 and the final
            // call is showtimegotpropeffect.
            if (gameroot.roomid == 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        if (hit.collider.name == "GiftBox")
                        {
                            Animator giftbox = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
                            AnimatorStateInfo state = giftbox.GetCurrentAnimatorStateInfo(0);
                            _GameData.GetComponent<AudioController>().PlayGameSound(3, 5f, false);
                            if (state.IsName("giftboxidle"))
                            {
                                giftbox.Play("giftboxtouch");
                                _GameData.GetComponent<AudioController>().PlayGameSound(32, 5f, false);
                                Invoke("showtimerewardeffect", 1f);
                                CatAnimaStep = 11;
                            }
                        }
                    }
                }
            }
            if (CatAnimaStep == 11)
            {
                if (gameroot.roomid == 0)
                {
                    Invoke("showtimegotpropeffect", 1.8f);
                    CatAnimaStep = 12;
                }
            }
        }
        else if (CatStateAnima == 30)
        {
            // Bathing uses roomid 30, and only taps on the Cat_Bathe collider are handled.
            if (gameroot.roomid == 30)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        if (hit.collider.name == "Cat_Bathe")
                        {

                            // While head foam remains, two taps on the bathing cat within 300 ms
                            // play the clearing animation, and the foam is cleared 2.2s later.
                            // last_tap_time is updated on every tap, so each tap starts a new window.
                            if (gameroot.PaoPaoHead > 0)
                            {
                                tap_time = DateTime.Now;
                                if ((tap_time - last_tap_time) < new System.TimeSpan(0, 0, 0, 0, 300))
                                {
                                    Animator bathecat_anima = bathecat.GetComponent<Animator>();
                                    bathecat_anima.CrossFade("ClearPaoPao", 0.1f);
                                    Invoke("ClearHeadPaoPao", 2.2f);
                                }
                                last_tap_time = tap_time;
                            }
                            else
                            {
                                // With no head foam left, a tap plays the touch reaction instead.
                                Animator bathecat_anima = bathecat.GetComponent<Animator>();
                                bathecat_anima.CrossFade("bathetouch", 0.1f);

                            }

                        }
                    }
                }
            }
        }
        else if (CatStateAnima == 104)
        {
            if (gameroot.roomid == 4)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    // Every tap resets cat_round. A tap on the Plane floor asks GameRoot to end
                    // the swing.
                    cat_round = true;
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                    {
                        if (hit.collider.name == "Plane")
                        {
                            gameroot.EndSwingBtn();
                        }
                    }
                }
            }
        }
        else if (CatStateAnima == 0)
        {

            // Idle state: one raycast per click, dispatched on the hit collider's name, so
            // renaming a collider in the scene disconnects its case.
            if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Set on every click, whether or not anything is hit, so any walk begins with a
                // turn.
                cat_round = true;
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    switch (hit.collider.name)
                    {
                        case "Plane":
                            //猫咪是不是移动了
                            if (!play_games && _GameData.GetComponent<AnimationController>().isIdle())
                            {
                                // Walking is allowed only while no throw is active and the cat is
                                // idle; the target keeps box's height.
                                ismoving = true;
                                cat_round = true;
                                cat_moving = true;
                                idletoturn = false;
                                turntorun = true;
                                setTarPosition(hit.point);
                            }
                            break;
                        case "woshi_yigui01":
                            //打开试装间
                            _UIRoot.Find("Fitting Room").GetComponent<FittingRoom>().ShowFittingRoom();
                            MainGame.transform.Find("AllGameObject/sleep_room/woshi/woshi_yigui01/yiguitt").gameObject.SetActive(false);
                            // Hides the banner ad while the fitting room is open and records in
                            // IsBannerAD that it is hidden.
                            if (gameroot.IsBannerAD)
                            {
                                GamePay.GetInstance().HideBannerAD();
                                gameroot.IsBannerAD = false;
                            }

                            break;
                        case "ball":
                            // In the idle state, the ball can be thrown only while its z is below
                            // -15.5, a tighter limit than the -9.5 used in the toy flow.
                            if (ball.transform.position.z < -15.5)
                            {
                                setBallPosition();
                            }//打球

                            break;
                        case "Indicator":
                            gameroot.TrampolineShow();
                            //玩蹦床界面
                            break;
                        case "state0":
                            gameroot.ManagerUI(0);
                            gameroot.WaitGoToPlayRoom();
                            //去玩玩具
                            break;
                        case "state1":
                            //去吃东西
                            gameroot.GoToEatingRoom();
                            gameroot.ShowSelectState(1);
                            gameroot.ManagerUI(0);
                            break;
                        case "state2":
                            //去上洗手间
                            gameroot.GoToWcRoom();
                            gameroot.ShowSelectState(2);
                            gameroot.ManagerUI(0);
                            // Below 20, the cat is also sent to the litter box at once, through
                            // the CatController found on GameData.
                            if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
                            {
                                _GameData.GetComponent<CatController>().PutCatToWC();
                            }

                            break;
                        case "state3":
                            //去洗澡
                            gameroot.GoToWcRoom();
                            gameroot.ShowSelectState(3);
                            gameroot.ManagerUI(0);
                            gameroot.GoToBathtub();
                            MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);

                            // Bathing swaps the model: foam left from earlier baths is destroyed,
                            // bathecat is shown and box is hidden.
                            _GameData.GetComponent<CatController>().ClearAllPaoPao();
                            _GameData.GetComponent<CatController>().bathecat.gameObject.SetActive(true);
                            _GameData.GetComponent<CatController>().box.gameObject.SetActive(false);
                            break;
                        case "state4":
                            //去睡觉
                            gameroot.GoToSleepRoom();
                            gameroot.ShowSelectState(4);
                            gameroot.ManagerUI(0);
                            break;
                        case "Cat bowl":
                            //喂猫猫
                            givecatfood();
                            break;

                        case "shafa":
                            //点击沙发
                            if (CatStateAnima == 0)
                            {
                                // Below 20, the sofa is refused with nottoeat and special_state is
                                // cleared after 4 s. Otherwise state 1 takes over, running the
                                // sofa sequence when roomid is 0.
                                if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
                                {
                                    _GameData.GetComponent<AnimationController>().play("nottoeat");
                                    Invoke("EndSpecialState", 4f);
                                    return;
                                }
                                CatStateAnima = 1;
                            }

                            break;
                        case "Fish_Animation":
                            //点击猫咪旁边的鱼
                            Animator fish = MainGame.transform.Find("AllGameObject/living_room/keting/Fish_Animation").GetComponent<Animator>();
                            if (fish.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                            {
                                return;
                            }
                            fish.Play("jump");
                            _GameData.GetComponent<AudioController>().PlayGameSound(2, 5f, false);
                            Invoke("fishdownwater", 0.8f);
                            gameroot.GotFishReward();
                            break;
                        // Update has no branch for 100, so clicks stop being read here until
                        // something sets a new state.
                        case "door":
                            //打开游乐房
                            CatStateAnima = 100;

                            gameroot.GoToPlayRoom();
                            break;
                        // Switches to UI 12 with sound 10 and music 1, closes the main UI, hides
                        // the banner and requests interstitial 2 from GamePay.
                        case "game_machines":
                            //游戏机点击进入游戏
                            gameroot.ManagerUI(12);
                            _GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
                            _GameData.GetComponent<AudioController>().PlayMusic(1, 1f);
                            _GameData.GetComponent<GameRoot>().CloseMainAll();
                            if (gameroot.IsBannerAD)
                            {
                                GamePay.GetInstance().HideBannerAD();
                                gameroot.IsBannerAD = false;
                            }
                            //插屏
                            GamePay.GetInstance().ShowInAD(2);
                            break;
                        case "lvflower":
                            //点击绿植
                            Animator lvflower = MainGame.transform.Find("AllGameObject/living_room/keting/lvflower").GetComponent<Animator>();
                            // Ignored while the plant is already animating. Otherwise the cat
                            // watches it, and state 103 stops further clicks being read.
                            if (lvflower.GetCurrentAnimatorStateInfo(0).IsName("flowermove"))
                            {
                                return;
                            }
                            lvflower.Play("flowermove");
                            _GameData.GetComponent<AnimationController>().play("PlayFlower");
                            CatStateAnima = 103;
                            break;
                        case "yupen":
                            if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
                            {
                                _GameData.GetComponent<AnimationController>().play("nottoeat");
                                Invoke("EndSpecialState", 4f);
                                return;
                            }
                            //点击洗澡
                            gameroot.GoToBathtub();
                            MainGame.transform.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);

                            ClearAllPaoPao();
                            bathecat.gameObject.SetActive(true);
                            box.gameObject.SetActive(false);
                            break;

                        // The tap toggles the water. Only turning it on makes the cat watch and
                        // enters state 103.
                        case "shuilongtou":
                            //点击水龙头
                            if (gameroot.wc_water_uv.gameObject.activeSelf)
                            {
                                gameroot.wc_water_uv.gameObject.SetActive(false);
                            }
                            else
                            {
                                gameroot.wc_water_uv.gameObject.SetActive(true);
                                _GameData.GetComponent<AnimationController>().play("WatchLongTou");
                                CatStateAnima = 103;
                            }
                            break;
                        case "wc_door":
                            // Litter door: below 90 the cat goes to the toilet; at 90 or more it
                            // refuses.
                            if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 90)
                            {
                                PutCatToWC();
                            }
                            else
                            {
                                _GameData.GetComponent<AnimationController>().play("nottoeat");
                            }
                            break;
                        case "IceUpDoor":
                            opendoors.OpenIceUpDoor();
                            break;

                        case "IceDownDoor":
                            opendoors.OpenIceDownDoor();
                            break;

                        // Same door toggle and state change as PutCatToWC, done inline, with the
                        // same 90 threshold as the door.
                        case "maoshapen":
                            //点击猫砂盆
                            if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 90)
                            {
                                if (!iswcdoor_move)
                                {
                                    if (!iswcdoor_open)
                                    {
                                        OpenOrCloseWC(wc_door_open);
                                        iswcdoor_open = true;
                                    }
                                    else
                                    {
                                        OpenOrCloseWC(wc_door_close);
                                        iswcdoor_open = false;
                                    }
                                }
                                CatStateAnima = 1;
                            }
                            else
                            {
                                _GameData.GetComponent<AnimationController>().play("nottoeat");
                            }
                            break;
                        case "GoToJigsaw"://开始拼图游戏
                            _GameData.GetComponent<JigsawManager>().ShowJigsaw();
                            _GameData.GetComponent<GameRoot>().CloseMainAll();
                            break;
                        case "woshi_chuang":
                            //猫床
                            ToBedPlay();
                            break;
                        case "sleep_lighting":
                            // Below 20 the lamp is refused. Above 99 the cat is not sleepy, and
                            // the overlay flashes for 0.5 s. Otherwise sleep starts as state 1,
                            // each current task gets IsFinish(4), and catrest receives 2.
                            if (_GameData.GetComponent<GameRoot>().Cat_Shit_Value < 20)
                            {
                                _GameData.GetComponent<AnimationController>().play("nottoeat");
                                return;
                            }
                            if (_GameData.GetComponent<GameRoot>().Cat_Sleep_Value > 99)
                            {
                                if (_GameData.GetComponent<AnimationController>().isIdle())
                                {
                                    _UIRoot.Find("MainUI/SleepBG").gameObject.SetActive(true);
                                    _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
                                    Invoke("SleepBgClose", 0.5f);
                                }
                            }
                            else
                            {
                                CatStateAnima = 1;
                                for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                {
                                    gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(4);

                                }
                                gameroot.catrest(2);
                                _GameData.GetComponent<AudioController>().PlayGameSound(7, 5f, false);
                            }
                            break;

                        // The petting cases all share one pattern: ignored while walking or below
                        // 20, started only from idle, IsFinish(6) sent to each current task, and
                        // special_state cleared by EndSpecialState after the animation's length.
                        // That length is 3 s for cat_foot and cat_body, 5 s for BrowBox, EyeBox,
                        // both ear boxes and BeardBox, 4 s for both hand boxes, and 7 s for
                        // cat_tail.
                        case "cat_foot":
                            //点击脚掌
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("touchfoot");
                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 3f);
                                    }
                                }
                            }
                            break;
                        case "BrowBox":
                            //点击眉头
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("touchhead");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 5f);
                                    }
                                }
                            }
                            break;
                        case "EyeBox":
                            //点击眼睛
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("TouchEye");
                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 5f);
                                    }
                                }
                            }
                            break;
                        case "LeftEarBox":
                            //点击左耳
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("TouchLeftEar");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 5f);
                                    }
                                }
                            }

                            break;
                        case "RightEarBox":
                            //点击右耳
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("TouchRightEar");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }

                                        Invoke("EndSpecialState", 5f);
                                    }
                                }
                            }
                            break;
                        case "BeardBox":
                            //点击胡子
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("TouchBrow");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 5f);
                                    }
                                }
                            }
                            break;
                        case "LeftHandBox":
                            //点击左脚
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("TouchLeftFoot");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 4f);
                                    }
                                }
                            }
                            break;
                        case "RightHandBox":
                            //点击右脚
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("TouchRightFoot");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 4f);
                                    }
                                }
                            }
                            break;
                        case "cat_tail":
                            //点击尾巴
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("touchtail");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 7f);
                                    }
                                }
                            }
                            break;
                        case "cat_body":
                            //点击身体
                            if (!cat_moving)
                            {
                                if (gameroot.Cat_Shit_Value < 20)
                                {
                                    return;
                                }
                                else
                                {
                                    if (_GameData.GetComponent<AnimationController>().isIdle())
                                    {
                                        _GameData.GetComponent<AnimationController>().play("touchbody");

                                        for (int i = 0; i < gameroot.cur_tasks.Count; i++)
                                        {
                                            gameroot.cur_tasks[i].GetComponent<TaskItem>().IsFinish(6);

                                        }
                                        Invoke("EndSpecialState", 3f);
                                    }
                                }
                            }
                            break;
                        // Ignored while WatchTV is already on. Otherwise the cat watches, and
                        // state 103 stops further clicks being read.
                        case "tv_keting":
                            //点击电视
                            if (_GameData.GetComponent<AnimationController>().isStateOn("WatchTV"))
                            {
                                return;
                            }
                            _GameData.GetComponent<AnimationController>().play("WatchTV");
                            CatStateAnima = 103;
                            break;
                        case "bingjilinji":
                            //点击冰激凌机器
                            Animator anima = MainGame.transform.Find("AllGameObject/eat_room/chufang/bingjilinji").GetComponent<Animator>();
                            // No state change here: the machine animates with sound 22, and clicks
                            // keep working.
                            anima.Play("CreatIceCream");
                            _GameData.GetComponent<AudioController>().PlayGameSound(22, 5f, false);

                            break;
                        case "zhazhiji":
                            //点击榨汁机
                            CatStateAnima = 103;
                            Animator zhazhiji_anima = MainGame.transform.Find("AllGameObject/eat_room/chufang/zhazhiji").GetComponent<Animator>();
                            _GameData.GetComponent<AudioController>().PlayGameSound(27, 5f, false);
                            zhazhiji_anima.Play("Take 001");
                            _GameData.GetComponent<AnimationController>().play("LookZha");
                            break;
                        case "weibolu":
                            //点击微波炉
                            if (_GameData.GetComponent<AnimationController>().isStateOn("WatchWeibo"))
                            {
                                return;
                            }
                            _GameData.GetComponent<AnimationController>().play("WatchWeibo");
                            CatStateAnima = 103;
                            break;
                        case "naozhong":  //点击闹钟
                            gameroot.NaoZhongDing();
                            break;
                        default:
                            break;
                    }
                }
            }
            // While a throw is active, the cat slides straight toward play_cat_position at 0.1
            // units per frame, without turning or the run animation, and walking to tarPosition
            // pauses.
            if (play_games)
            {
                ball_path();
                box.transform.position = Vector3.MoveTowards(box.transform.position, play_cat_position, 0.1f);
            }
            else
            {
                if (ismoving)
                {

                    if (cat_round)
                    {
                        turntorun = false;
                        RotateToLookAt(tarPosition, 150.0f);
                    }
                    else //播放移动动画
                    {
                        if (tarPosition.x != box.transform.position.x || tarPosition.z != box.transform.position.z)
                        {

                            // 0.1 units per frame with a 0.2 snap: a target 5 units away takes
                            // about 49 frames, with the final step done by the snap.
                            box.transform.position = Vector3.MoveTowards(box.transform.position, tarPosition, 0.1f);
                            float mag = (box.transform.position - tarPosition).magnitude;
                            if (mag > -0.2 && mag < 0.2)
                            {
                                box.transform.position = tarPosition;
                            }
                            if (turntorun)
                            {
                                _GameData.GetComponent<AnimationController>().play("run 0");
                                turntorun = false;
                                print("开始奔跑~————————");
                            }

                        }
                        else if (cat_moving && _GameData.GetComponent<AnimationController>().isplaying("run 0")) //到达目的地了播放idle
                        {
                            // Unlike the room-4 walks, arrival here leaves cat_round as the last
                            // click set it.
                            _GameData.GetComponent<AnimationController>().play("idle0");
                            cat_moving = false;
                            ismoving = false;
                        }
                    }

                }
            }


        }

        // Runs in every state, so the door finishes its slide during any activity.
        if (iswcdoor_move)
        {
            wc_door.transform.position = Vector3.MoveTowards(wc_door.transform.position, wc_door_newposition.position, 0.1f);
            if (wc_door.transform.position == wc_door_newposition.position)
            {
                iswcdoor_move = false;
            }
        }

    }

    /// <summary>
    /// Moves the ball along an arc toward play_next_position. The arc's centre is the midpoint
    /// lowered by 24 units; slerping the two centre-relative vectors by Time.deltaTime and adding
    /// the centre back gives a point on a curve that bows upward. Each frame covers that fraction
    /// of the remaining angle, about 1.7 percent at 60 frames per second, so the ball slows as it
    /// nears the target.
    /// </summary>
    void ball_path()
    {
        Vector3 center = (ball.transform.position + play_next_position) * 0.5F;

        center -= new Vector3(0, 24f, 0);

        Vector3 riseRelCenter = ball.transform.position - center;

        Vector3 setRelCenter = play_next_position - center;
        //球体向指定位置移动
        ball.transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, Time.deltaTime * 1);

        ball.transform.position += center;


        // Past z -13, the ball shrinks with depth as scale = 1 + (13 + z) / 20, so z -13 gives 1,
        // z -21 gives 0.6 and z -25 gives 0.4.
        if (ball.transform.position.z < -13f)
        {
            ball.transform.localScale = new Vector3(1f - (13f + ball.transform.position.z) / -20f, 1f - (13f + ball.transform.position.z) / -20f, 1f - (13f + ball.transform.position.z) / -20f);
        }
        else
        {
            ball.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Turns box toward the target by rotating about the cross product of its forward vector and
    /// the offset to the target, at rotateSpeed degrees per second.
    /// </summary>
    private void RotateToLookAt(Vector3 target, float rotateSpeed) //旋转面向
    {
        Vector3 ForwardCross = Vector3.Cross(box.transform.forward, target - box.transform.position);
        float ForwardDot = Vector3.Dot(box.transform.forward, target - box.transform.position);
        box.transform.Rotate(ForwardCross, Time.deltaTime * rotateSpeed, Space.Self);
        lookattime += 1 * Time.deltaTime;

        // The cross product grows with distance, so the ±0.4 window on its y corresponds to an
        // angle that narrows with range: about 2.3 degrees at 10 units and about 23.6 degrees at 1
        // unit. The dot test keeps a target behind the cat from counting as aligned.
        if (ForwardCross.y < 0.4f && ForwardCross.y > -0.4f && ForwardDot > 0f)
        {
            box.transform.LookAt(target);
            cat_round = false;
            turntorun = true;
            lookattime = 0f;
        }
        else
        {
            // On the first unaligned frame of a turn, an idle cat starts run 0; idletoturn then
            // blocks repeats until the next walk start.
            if (cat_round && !idletoturn)
            {
                if (_GameData.GetComponent<AnimationController>().isIdle())
                {
                    _GameData.GetComponent<AnimationController>().play("run 0");
                    turntorun = true;
                    print("结束打球后");
                }
                idletoturn = true;

            }

        }
        // After 3 s of turning, the cat snaps to face the target anyway, so a turn that keeps
        // overshooting still ends.
        if (lookattime > 3f)
        {
            box.transform.LookAt(target);
            cat_round = false;
            turntorun = true;
            lookattime = 0f;
        }
    }

    void givecatfood()
    {

    }

    /// <summary>
    /// Gives a coin burst and an item when reward 50's cooldown has passed. Random.Range(1, 6)
    /// excludes 6, giving 1 to 5 coins, each flying from (1.33, 1.3, 1) to a point shifted by a
    /// random offset of up to 0.7. GotProps then receives the reward's item, and the cooldown
    /// restarts.
    /// </summary>
    void putfishbowl()
    {
        RewardInfo r = Res.RewardInfos[50];
        if (got_reward_cd(50))
        {
            int num = UnityEngine.Random.Range(1, 6);
            for (int i = 0; i < num; i++)
            {
                float offset = UnityEngine.Random.Range(0f, 0.7f);
                GameObject gold = Instantiate(Resources.Load("jinbi")) as GameObject;
                gold.transform.SetParent(MainGame.transform.Find("AllGameObject/living_room/showgold").transform);
                gold.name = "jinbi";
                gold.GetComponent<gotgold>().ShowGold(new Vector3(1.33f, 1.3f, 1f), new Vector3(1.33f - offset, 0.2f, 1f + offset));
            }
            gameroot.GotProps(r.Itemid, 1);
            set_reward_cd(50);
        }
    }



    void tosofarest()
    {
        gameroot.catrest(3);
    }
    /// <summary>
    /// Stores the current time as a stamp from gameroot.DateTimeToStamp under
    /// cat1_rewardcd_&lt;id&gt;; got_reward_cd reads it back.
    /// </summary>
    void set_reward_cd(int rewardid)
    {
        CryptoPrefs.SetInt("cat1_rewardcd_" + rewardid, gameroot.DateTimeToStamp(DateTime.Now));//猫咪id 奖励id时间戳
    }

    /// <summary>
    /// Returns true when no stamp exists, or when at least the reward's CD seconds have passed. For
    /// example, with CD 3600 and a stamp 600 s old, it returns false.
    /// </summary>
    bool got_reward_cd(int rewardid)
    {
        try
        {
            if (!CryptoPrefs.HasKey("cat1_rewardcd_" + rewardid))
            {
                return true;
            }
            DateTime originalDt = gameroot.StampToDateTime(CryptoPrefs.GetInt("cat1_rewardcd_" + rewardid, 0).ToString());
            TimeSpan ss = DateTime.Now - originalDt;
            if (ss.TotalSeconds < Res.RewardInfos[rewardid].CD)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception)
        {
            throw;
        }

    }


    /// <summary>
    /// Invoked 2.2 s after a double tap. Each head-foam child clears itself through
    /// bathepaomo.ClearPaoPao.
    /// </summary>
    void ClearHeadPaoPao()
    {
        foreach (Transform childcomponent in PaoPao.transform)
        {
            childcomponent.gameObject.GetComponent<bathepaomo>().ClearPaoPao();
        }
    }

    /// <summary>
    /// Destroys both head and body foam before each bath; every child of both holders must carry a
    /// bathepaomo component.
    /// </summary>
    public void ClearAllPaoPao()
    {
        foreach (Transform childcomponent in PaoPao.transform)
        {
            childcomponent.gameObject.GetComponent<bathepaomo>().DestroyPaoPao();
        }
        foreach (Transform childcomponent in PaoPao1.transform)
        {
            childcomponent.gameObject.GetComponent<bathepaomo>().DestroyPaoPao();
        }
    }

    /// <summary>
    /// 对外用
    /// </summary>
    public void TouchGiftBox()
    {
        // Same tap logic as Update's gift states, for callers outside this class. Step 11 then
        // lets the current state 11 or 311 schedule its reward UI once roomid is 0.
        Animator giftbox = MainGame.transform.Find("AllGameObject/GiftBoxEffect/liwuhe").GetComponent<Animator>();
        AnimatorStateInfo state = giftbox.GetCurrentAnimatorStateInfo(0);
        _GameData.GetComponent<AudioController>().PlayGameSound(3, 5f, false);
        if (state.IsName("giftboxidle"))
        {
            giftbox.Play("giftboxtouch");
            _GameData.GetComponent<AudioController>().PlayGameSound(32, 5f, false);
            Invoke("showtimerewardeffect", 1f);
            CatAnimaStep = 11;
        }
    }

    /// <summary>
    /// Acts only from idle and only at a shit value of 20 or more. It enters state 103 and
    /// alternates Action75 and Action76 on successive taps.
    /// </summary>
    void ToBedPlay()
    {
        if (CatStateAnima != 0)
        {
            return;
        }
        if (gameroot.Cat_Shit_Value < 20)
        {
            return;
        }
        CatStateAnima = 103;
        if (bedplayid == 0)
        {
            _GameData.GetComponent<AnimationController>().play("Action75");
            bedplayid = 1;
        }
        else
        {
            _GameData.GetComponent<AnimationController>().play("Action76");
            bedplayid = 0;
        }
    }
}
