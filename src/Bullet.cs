/*
 * Moves a bullet right at 800 units per second. It is destroyed past local x 1500 or on touching
 * an object tagged enemy.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public void ShowBullet()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy")
        {
            // Disabling the collider first stops further trigger hits before the deferred Destroy
            // takes effect.
            GetComponent<Collider>().enabled = false;            
            delGO();
        }

    }
    void delGO()
    {
        Destroy(this.gameObject);
    }
    void Update()
    {
        if (transform.localPosition.x < 1500)
        {

            transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime * 800, transform.localPosition.y, transform.localPosition.z);
        }
        else
        {
            delGO();
        }
    }

}
