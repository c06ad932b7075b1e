/*
 * Runs enemies and gem rewards in the space minigame. OuterSpace spawns an object and calls
 * ShowEnemy, which sets sprite, hit points, sounds and collider size from the id. A killed enemy
 * calls CreateReward, whose spawn is turned into a gem by ShowReward. Update moves each object
 * according to EnemyId. OnTriggerEnter handles player and bullet contact and reports score and
 * sounds to the OuterSpace on Canvas.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private int EnemyId;//敌人种类
    private int rewardid;
    private int hp;
    private Vector3 tagposition;
    private Vector3 oldposition;
    public GameObject BoomEffect;
    void Awake()
    {
        // This is the type used until ShowEnemy runs, and it makes an unconfigured object fly left
        // at the rocket's speed.
        EnemyId = 2;
    }
    public void ShowEnemy(int id, Vector3 tagp)
    {
        EnemyId = id;
        if (EnemyId == 1)
        {
            GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Enemy/enemy_011");
            hp = 3;
        }
        else
        {
            // Ids other than 1 load a sprite path built by appending the id, so id 3 loads
            // "Enemy/enemy_03".
            GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Enemy/enemy_0" + EnemyId);
            if (EnemyId == 2)
            {
                // The tag becomes rocket, and the bullet branch below only lowers hp for tag
                // enemy, so bullets never hurt the rocket. Starting at x 3000 rather than 1000
                // adds 2000 units, one second at its 2000-per-second speed, matching the
                // one-second RocketSound delay.
                hp = 10000;
                tag = "rocket";
                transform.localPosition = new Vector3(3000, transform.localPosition.y, 0);
                GameObject.Find("Canvas").GetComponent<OuterSpace>().PlayGameSound(8, 4f, false);
                Invoke("RocketSound", 1);
            }
            else if (EnemyId == 3)
            {
                hp = 1;
            }
            else if (EnemyId == 4)
            {
                hp = 3;
                GameObject.Find("Canvas").GetComponent<OuterSpace>().PlayGameSound(7, 4f, false);
            }
        }
        GetComponent<UnityEngine.UI.Image>().SetNativeSize();
        // The collider takes the sprite's native size, so the hit area fits each sprite.
        GetComponent<BoxCollider>().size = new Vector3(GetComponent<RectTransform>().sizeDelta.x, GetComponent<RectTransform>().sizeDelta.y, 1);
        tagposition = tagp;
        // The spawn point and the player's position at spawn fix the straight path that types 3
        // and 4 follow in Update.
        oldposition = transform.localPosition;
    }
    void RocketSound()
    {
        GameObject.Find("Canvas").GetComponent<OuterSpace>().PlayGameSound(3, 4f, false);
    }
    public void ShowReward()
    {
        // Integer Random.Range excludes the maximum, so rewardid runs from 1 to 6. It picks the
        // gem sprite and is the score added on pickup.
        rewardid = Random.Range(1, 7);
        GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Reward/taikong_baoshi_0" + rewardid);
        EnemyId = 1;
        GetComponent<UnityEngine.UI.Image>().SetNativeSize();
        GetComponent<BoxCollider>().size = new Vector3(GetComponent<RectTransform>().sizeDelta.x, GetComponent<RectTransform>().sizeDelta.y, 1);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (tag == "reward")
            {
                GameObject.Find("Canvas").GetComponent<OuterSpace>().Score += rewardid;
                GameObject.Find("Canvas").GetComponent<OuterSpace>().ScoreShow();
                GameObject.Find("Canvas").GetComponent<OuterSpace>().PlayGameSound(1, 4f, false);
            }
            // The rocket survives touching the player and keeps flying; every other type, gems
            // included, is removed on contact.
            if (EnemyId != 2)
            {
                Destroy(this.gameObject);
            }

        }
        else if (other.tag == "bullet")
        {
            if (tag == "enemy")
            {
                hp--;
                // Each bullet takes one hp, and only reaching exactly 0 kills. For example, type 4
                // with 3 hp dies on the third hit and leaves a gem and an explosion at its
                // position.
                if (hp == 0)
                {
                    CreateReward();
                    CreatEffect();
                    GameObject.Find("Canvas").GetComponent<OuterSpace>().PlayGameSound(2, 4f, false);
                    Destroy(this.gameObject);
                }
            }
        }
    }
    void CreateReward()
    {
        int randomx = Random.Range(-400, 400);
        GameObject go = Instantiate(Resources.Load("Reward")) as GameObject;
        go.transform.SetParent(GameObject.Find("Canvas").transform);
        go.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        go.transform.localPosition = transform.localPosition;
        go.GetComponent<Enemy>().ShowReward();
    }
    void CreatEffect()
    {
        GameObject go = Instantiate(Resources.Load("Boom")) as GameObject;
        go.transform.SetParent(GameObject.Find("Canvas").transform);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = transform.localPosition;
    }
    // Update is called once per frame
    void Update()
    {
        if (EnemyId != 0)
        {
            if (transform.localPosition.x < -1200)
            {
                Destroy(this.gameObject);
            }
            switch (EnemyId)
            {
                case 1:
                    transform.localPosition = new Vector3(transform.localPosition.x - Time.deltaTime * 200, transform.localPosition.y, transform.localPosition.z);
                    break;
                case 2:
                    transform.localPosition = new Vector3(transform.localPosition.x - Time.deltaTime * 2000, transform.localPosition.y, transform.localPosition.z);
                    break;
                case 3:
                    // Speed per second is half the vector from spawn to target, so the target is
                    // reached after 2 s and the enemy carries on past it. For example, from (1000,
                    // 200) toward (-776, 0) it moves -888 in x and -100 in y each second. Type 4
                    // uses 0.7 and arrives in about 1.43 s.
                    transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime * (tagposition.x - oldposition.x) * 0.5f, transform.localPosition.y + Time.deltaTime * (tagposition.y - oldposition.y) * 0.5f, transform.localPosition.z);
                    break;
                case 4:
                    transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime * (tagposition.x - oldposition.x) * 0.7f, transform.localPosition.y + Time.deltaTime * (tagposition.y - oldposition.y) * 0.7f, transform.localPosition.z);
                    break;
            }
        }
    }
}
