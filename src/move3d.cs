/*
 * Drags this object with the mouse from OnMouseDown, which Unity can run as a coroutine, and snaps
 * it back to fixedposition when the button is released. zaojinsd is hidden for the whole drag and
 * shown again afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class move3d : MonoBehaviour {

    Vector3 _vec3TargetScreenSpace; //3D物体在2D平面上的位置 
    Vector3 _vec3TargetWorldSpace; //3D物体在3D世界中的位置 
    Transform _trans;       //需移动的3D物体 

    Vector3 _vec3MouseScreenSpace; //将鼠标在2D屏幕上的位置转换为的3D位置 

    Vector3 _vec3Offset;        //偏移量 

    public Transform fixedposition;
    Transform _MainGame;

    public GameObject paopao;

    public GameObject zaojinsd;

    // Use this for initialization 
    void Awake()
    {
        _trans = transform;

        _MainGame = GameObject.Find("MainGame").transform;
    }

    private IEnumerator OnMouseDown()
    {
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
        // The offset is measured once at the press, so the object keeps the same position relative
        // to the cursor for the whole drag.
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);

        while (Input.GetMouseButton(0))
        {
            zaojinsd.gameObject.SetActive(false);
            // The drag plane sits 2 units nearer the camera in screen depth than where the object
            // was grabbed.
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z-2f);

            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;

            _trans.position = _vec3TargetWorldSpace;

            yield return new WaitForFixedUpdate();
        }

        // After release the object always returns to fixedposition, wherever it was dragged.
        _trans.position = fixedposition.position;
        zaojinsd.gameObject.SetActive(true);
    }
}
