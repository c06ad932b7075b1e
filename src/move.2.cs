/*
 * Lets the mouse drag this object in world space while keeping the grab offset and the object's
 * screen depth from Camera.main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class move : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        StartCoroutine(f_MouseDragModelMove());
	}

    void LateUpdate()
    {
        
    }

    #region
    /// <summary>
    /// 鼠标拖拽移动模型
    /// </summary>
    /// <returns></returns>
    private IEnumerator f_MouseDragModelMove()
    {
        //模型在屏幕上的位置
        Vector3 m_modelScreenPosition = Camera.main.WorldToScreenPoint(this.transform.position);
        //模型对应的世界坐标，和鼠标点击的点对应的世界坐标 的偏移值
        Vector3 m_offest = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_modelScreenPosition.z));
        // Each pass maps the mouse at the object's original screen depth back to world space, so
        // the object stays in that plane without jumping to the cursor. It then waits for the next
        // fixed update, and the loop ends when the left button is released.
        while (Input.GetMouseButton(0))
        {
            //获取到鼠标当前点击位置的世界坐标
            Vector3 m_curMouseScreenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_modelScreenPosition.z);
            Vector3 m_curMouseWorldPosition = Camera.main.ScreenToWorldPoint(m_curMouseScreenPosition) + m_offest;
            //设置模型的世界坐标为上面的 加个偏移值
            this.transform.position = m_curMouseWorldPosition;
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion
}
