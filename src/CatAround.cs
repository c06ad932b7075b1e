/*
 * Drives one scripted cat sequence. ShowCaiQiu resets the pose, flags and a random timer, then
 * starts "jumpball". Update turns the cat in place until its yaw reaches 270, then orbits
 * TagPosition until the timer runs out, then cross-fades once to "down". GoToIdle hands control to
 * CatController: it places its box where the cat stands and hides this object. The four flags move
 * the sequence through turn, orbit and end in that order, so ShowCaiQiu must run before Update
 * does anything.
 */
using UnityEngine;

public class CatAround : MonoBehaviour
{
    public Transform TagPosition;
    private bool IsAround;
    private bool IsRotate;
    private bool IsEndPlay;
    private bool IsStartPlay;
    private double EndTime;
    private Vector3 StartPosition;

    private Animator catcai;
    /// <summary>
    /// The Animator and start position are cached on the first call only. Every call resets the
    /// flags, so Update restarts from the turning phase.
    /// </summary>
    public void ShowCaiQiu()
    {
        if (catcai == null)
        {
            StartPosition = new Vector3(0.11f, 0, -16.37f);
            catcai = this.gameObject.GetComponent<Animator>();
        }
        this.gameObject.transform.position = StartPosition;
        this.gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
        IsRotate = false;
        IsAround = false;
        IsStartPlay = true;
        IsEndPlay = false;
        // Random.Range with int arguments excludes the upper bound, so the orbit lasts 13, 14 or
        // 15 seconds.
        EndTime = UnityEngine.Random.Range(13, 16);
        catcai.Play("jumpball");
        print("随机到的值为======" + EndTime);
    }

    /// <summary>
    /// The box is moved to the cat's pose before EndCaiBall runs and before this object is
    /// deactivated.
    /// </summary>
    public void GoToIdle()
    {
        GameObject.Find("GameData").GetComponent<CatController>().box.gameObject.SetActive(true);
        GameObject.Find("GameData").GetComponent<CatController>().box.transform.position = this.gameObject.transform.position;
        GameObject.Find("GameData").GetComponent<CatController>().box.transform.rotation = this.gameObject.transform.rotation;
        GameObject.Find("GameData").GetComponent<CatController>().EndCaiBall();
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        if (IsStartPlay)
        {
            if (!IsRotate)
            {
                // Turning is 2 degrees per frame and not scaled by deltaTime; from 180 it reaches
                // 270 after 45 frames.
                if (this.transform.eulerAngles.y < 270)
                {
                    transform.Rotate(Vector3.up * 2, Space.Self);
                }
                else
                {
                    IsAround = true;
                    IsRotate = true;
                }
            }
            if (IsAround)
            {
                this.gameObject.transform.RotateAround(TagPosition.position, Vector3.up, 40 * Time.deltaTime);
                EndTime -= Time.deltaTime;
                if (EndTime <= 0)
                {
                    IsStartPlay = false;
                    IsEndPlay = true;
                }
            }
        }
        // Clearing IsEndPlay right away makes the cross-fade fire on a single frame instead of
        // restarting every frame.
        if (IsEndPlay)
        {
            catcai .CrossFade("down",0.5f);
            IsEndPlay = false;
        }
    }
}
