/*
 * Lets the user drag this object with the left mouse button inside the rectangle x in [-8, 8], y
 * in [-4.3, 4.3], keeping z at 0. On click it stores the offset between the object and the cursor
 * once, then each fixed step while the button is held moves the object to cursor plus offset,
 * limiting each axis on its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Move : MonoBehaviour
{


    private Vector3 _vec3TargetScreenSpace;//物体的屏幕空间坐标
    private Vector3 _vec3TargetWorldSpace;//物体的世界空间坐标
    public Transform _trans;//这个需要拖拽的物体的Transform
    private Vector3 _vec3MouseScreenSpace;//鼠标的屏幕空间坐标
    /// <summary>
    /// Keeps the grabbed point under the cursor so the object does not jump to it.
    /// </summary>
    private Vector3 _vec3Offset;//偏移量
    public Transform fixedposition;
    Transform _MainGame;
    public GameObject paopao;

    void Awake()
    {
    }
    /// <summary>
    /// Unity runs this as a coroutine when the object's collider is clicked.
    /// </summary>
    IEnumerator OnMouseDown()
    {
        //物体的屏幕空间坐标,需要3维变量,所以转一下
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        //运算为三维向量,鼠标在屏幕空间的坐标(2维)转为3维
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        //计算物体坐标与鼠标位置的偏移
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
        //判断是否 鼠标左键按下       
        while (Input.GetMouseButton(0))
        {
            //运算为三维向量,鼠标在屏幕空间的坐标(2维)转为3维
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            //世界空间坐标    =    屏幕空间向世界空间转 + 偏移
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;
            print("y=======___" + _trans.position.y);
            // An out-of-range x keeps the old x while y may still follow, e.g. target (9, 2) moves
            // only y to 2.
            if (_vec3TargetWorldSpace.x < -8 || _vec3TargetWorldSpace.x > 8)
            {
                if (_vec3TargetWorldSpace.y > 4.3f || _vec3TargetWorldSpace.y < -4.3f)
                {

                    // Both axes out of range, so the object stays put.
                    _trans.position = new Vector3(_trans.position.x, _trans.position.y, 0);
                }
                else
                {
                    _trans.position = new Vector3(_trans.position.x, _vec3TargetWorldSpace.y, 0);
                }

            }
            else if (_vec3TargetWorldSpace.y > 4.3f || _vec3TargetWorldSpace.y < -4.3f)
            {
                _trans.position = new Vector3(_vec3TargetWorldSpace.x, _trans.position.y, 0);
            }
            else
            {
                _trans.position = new Vector3(_vec3TargetWorldSpace.x, _vec3TargetWorldSpace.y, 0);

            }

            //等待下一帧
            yield return new WaitForFixedUpdate();
        }
    }
}
