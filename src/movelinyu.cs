/*
 * Drags this object along x only while the left button is held, and shows the huasa child and
 * plays sound 0 during the drag. Awake deactivates the object, so it stays hidden until something
 * activates it. On release the huasa child is hidden, the sound stops, Cat_Bathe's collider is
 * enabled again and the object returns to fixedposition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class movelinyu : MonoBehaviour {

    Vector3 _vec3TargetScreenSpace; //3D物体在2D平面上的位置 
    Vector3 _vec3TargetWorldSpace; //3D物体在3D世界中的位置 
    Transform _trans;       //需移动的3D物体 

    Vector3 _vec3MouseScreenSpace; //将鼠标在2D屏幕上的位置转换为的3D位置 

    Vector3 _vec3Offset;        //偏移量 

    public Transform fixedposition;
    Transform _MainGame;

    bool isopenwater = false;

    // Use this for initialization 
    void Awake()
    {
        _trans = transform;
        _MainGame = GameObject.Find("MainGame").transform;
        gameObject.SetActive(false);
    }

    private IEnumerator OnMouseDown()
    {
        // Cat_Bathe's collider stays off for the whole drag, so it receives no mouse events until
        // it is enabled again after release.
        _MainGame.Find("AllGameObject/Cat_Bathe").GetComponent<Collider>().enabled = false;

        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        // The object's own screen y replaces the mouse y, so vertical mouse motion is ignored and
        // only x follows the cursor.
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, _vec3TargetScreenSpace.y, _vec3TargetScreenSpace.z);
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);

        while (Input.GetMouseButton(0))
        {
            _MainGame.Find("AllGameObject/bath_room/weishengjian/huasa/huasa").gameObject.SetActive(true);
            


            // isopenwater lets sound 0 start only on the first pass of the loop; it is cleared on
            // release so the next drag starts the sound again.
            if (!isopenwater)
            {
                GameObject.Find("GameData").GetComponent<AudioController>().PlaySound(0, true);
                isopenwater = true;
            }

            // The drag depth is 0.35 nearer the camera than at the press.
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, _vec3TargetScreenSpace.y, _vec3TargetScreenSpace.z-0.35f);

            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;

            // x is clamped to the range -3.5 to -2.1: -4.0 becomes -3.5, -1.8 becomes -2.1, and
            // -3.0 stays as it is.
            float clamped_x = 0.0f;
            if(_vec3TargetWorldSpace.x < -3.5f)
            {
                clamped_x = -3.5f;
            }else if(_vec3TargetWorldSpace.x > -2.1f)
            {
                clamped_x = -2.1f;
            }else
            {
                clamped_x = _vec3TargetWorldSpace.x;
            }

            _trans.position = new Vector3(clamped_x, _vec3TargetWorldSpace.y, _vec3TargetWorldSpace.z);

            yield return new WaitForFixedUpdate();
        }

        _MainGame.Find("AllGameObject/bath_room/weishengjian/huasa/huasa").gameObject.SetActive(false);
        GameObject.Find("GameData").GetComponent<AudioController>().SoundStop();
        isopenwater = false;
        _MainGame.Find("AllGameObject/Cat_Bathe").GetComponent<Collider>().enabled = true;
        _trans.position = fixedposition.position;
    }
}
