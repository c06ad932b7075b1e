/*
 * Handles the player ship while GameType is 0. It fires a bullet every 0.5 s. On touching an enemy
 * or a rocket, it loses one HP, flashes the HurtBg overlay and ignores further hits for 1 s.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public OuterSpace outerspace;
    private int HurtTime;
    private float FireTime;
    private void OnTriggerEnter(Collider other)
    {
        if (outerspace.GameType == 0)
        {
            // HurtTime 1 marks the one-second window after a hit, during which contacts do
            // nothing; HurtEnd clears it.
            if (HurtTime == 0)
            {
                print("掉血");
                if (other.tag == "enemy")
                {
                    print("掉血");
                    HurtTime = 1;
                    PlayerHurt();
                    Invoke("HurtEnd", 1);
                    outerspace.HpChange(-1);
                }
                if (other.tag == "rocket")
                {
                    print("掉血");
                    HurtTime = 1;
                    PlayerHurt();
                    Invoke("HurtEnd", 1);
                    outerspace.HpChange(-1);
                }
            }
        }
    }
    void PlayerHurt()
    {
        // HurtBg is on at 0, 0.4 and 0.6 s and off at 0.2, 0.5 and 1 s, so the flashing ends
        // hidden.
        ShowHurt();
        Invoke("CloseHurt", 0.2f);
        Invoke("ShowHurt", 0.4f);
        Invoke("CloseHurt", 0.5f);
        Invoke("ShowHurt", 0.6f);
        Invoke("CloseHurt", 1f);
    }
    void ShowHurt()
    {
        GameObject.Find("Canvas").transform.Find("HurtBg").gameObject.SetActive(true);
    }
    void CloseHurt()
    {
        GameObject.Find("Canvas").transform.Find("HurtBg").gameObject.SetActive(false);
    }
    void HurtEnd()
    {
        GetComponent<Collider>().enabled = true;
        HurtTime = 0;
    }
    void Fire()
    {

        GameObject go = Instantiate(Resources.Load("Bullets")) as GameObject;
        go.transform.SetParent(GameObject.Find("Canvas").transform);
        go.transform.localScale = new Vector3(2, 2, 2);
        // The bullet spawns 93 units to the right of the ship, level with it.
        go.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + 93f, gameObject.transform.localPosition.y, 0);
        FireTime = 0.5f;
        outerspace.PlayGameSound(0, 2f, false);
    }
    // Update is called once per frame
    void Update()
    {
        if (outerspace.GameType == 0)
        {
            // FireTime starts at 0, so the first shot comes on the first playing frame. Fire then
            // resets the wait to 0.5 s.
            if (FireTime <= 0)
            {
                Fire();
            }
            else
            {
                FireTime -= Time.deltaTime;
            }
        }
    }

}
