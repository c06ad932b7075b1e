/*
 * Drives the cat's Animator and the want bubble shown over the cat. Awake finds the MainGame root,
 * the Cat under it and its Animator once, and every other method works through those references.
 * The query methods test layer 0's current state by name or by tag. GoToSpecialState switches
 * between idle and one want at a time, picking the animation, the matching bubble child through
 * CatWantBox and, for the bath want, a fly effect.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    private Animator CatAnim;
    private Transform _MainGame;


    private AnimatorStateInfo stateinfo;

    /// <summary>
    /// Holds the current want: 0 for idle, otherwise a wantType value cast to int. GoToSpecialState
    /// compares against it to skip repeats.
    /// </summary>
    public int special_state;

    private GameObject Cat;



    void Awake()
    {
        _MainGame = GameObject.Find("MainGame").transform;
        Cat = _MainGame.Find("AllGameObject/Cat").gameObject;
        CatAnim = Cat.GetComponent<Animator>();
    }

    public void play(string actname)
    {
        CatAnim.Play(actname);
    }

    public bool isplaying(string aniname)
    {
        // Only layer 0 is inspected, so states on other layers never make this true.
        stateinfo = CatAnim.GetCurrentAnimatorStateInfo(0);
        if (stateinfo.IsName(aniname))
        {
            return true;
        }
        return false;
    }

    public bool isIdle()
    {
        stateinfo = CatAnim.GetCurrentAnimatorStateInfo(0);
        if (stateinfo.IsTag("idle"))
            return true;
        return false;
    }

    public bool isStateOn(string state)
    {
        stateinfo = CatAnim.GetCurrentAnimatorStateInfo(0);

        if (stateinfo.IsTag(state))
        {
            return true;
        }
        return false;
    }
    public bool isAnimaType(string name)
    {
        stateinfo = CatAnim.GetCurrentAnimatorStateInfo(0);

        if (stateinfo.IsTag(name))
        {
            return true;
        }
        return false;
    }

    public void GoToSpecialState(int special)
    {
        // Passing the current value returns at once, so the animation is not restarted and the
        // bubble is left as it is.
        if (special_state == special)
        {
            return;
        }
        special_state = special;
        // The fly effect is hidden on every real change and comes back only in the bath case. A
        // value with no case is still stored, and this hide still applies.
        _MainGame.Find("AllGameObject/Cat/cangying").gameObject.SetActive(false);
        switch (special_state)
        {
            case 0:
                play("idle0");
                _MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
                break;
            case (int)wantType.wanttowc:
                play("wantwc");
                CatWantBox((int)wantType.wanttowc);
                break;
            case (int)wantType.wantbatch:
                play("wantbatch");
                _MainGame.Find("AllGameObject/Cat/cangying").gameObject.SetActive(true);
                // Restarts the fly clip from normalized time 0, and Update(0) applies that pose at
                // once rather than on the next animator step.
                _MainGame.Find("AllGameObject/Cat/cangying").GetComponent<Animator>().Play("fly", -1, 0);
                _MainGame.Find("AllGameObject/Cat/cangying").GetComponent<Animator>().Update(0);
                CatWantBox((int)wantType.wantbatch);
                break;
            case (int)wantType.wanteat:
                play("wanteat");
                CatWantBox((int)wantType.wanteat);
                break;
            case (int)wantType.wantsleep:
                play("wantsleep");
                CatWantBox((int)wantType.wantsleep);
                break;
            case (int)wantType.wantplay:
                play("wantplay");
                CatWantBox((int)wantType.wantplay);
                // In room 4 the bubble is hidden again right after CatWantBox showed it, so only
                // the want animation remains.
                if (GameObject.Find("GameData").GetComponent<GameRoot>().roomid == 4)
                {
                    _MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(false);
                }

                break;
        }
    }

    public void CatWantBox(int stateid)
    {
        _MainGame = GameObject.Find("MainGame").transform;
        _MainGame.transform.Find("AllGameObject/Cat/catwant").gameObject.SetActive(true);
        // Iterating a Transform visits its direct children, and only the child named "state" plus
        // the id stays on. For example, stateid 3 leaves just "state3" visible. If no child
        // matches, all are hidden under an active container.
        foreach (Transform state in _MainGame.transform.Find("AllGameObject/Cat/catwant"))
        {
            if (state.name == ("state" + stateid))
            {
                state.gameObject.SetActive(true);
            }
            else
            {
                state.gameObject.SetActive(false);
            }
        }
    }
}
