/*
 * Lets the player drag a UI rect while OuterSpace's GameType is 0. A drag start records the offset
 * between rect and pointer. Each later drag event moves the rect to the pointer plus that offset,
 * within fixed bounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MiniUGUIDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	private bool isDrag;
	private Vector3 offset = Vector3.zero;
	public RectTransform rect;
	public OuterSpace outerspace;

        public void OnBeginDrag(PointerEventData eventData)

        {
		if(outerspace.GameType == 0){
			isDrag = false;
		        // isDrag is false here, so SetDragObjPostion only stores the offset, and the rect
		        // does not jump to the pointer.
		        SetDragObjPostion(eventData);

		}

        }

        public void OnDrag(PointerEventData eventData)

        {

		if(outerspace.GameType == 0){
		        isDrag = true;

		        SetDragObjPostion(eventData);
		}

        }

        public void OnEndDrag(PointerEventData eventData)

       {
		if(outerspace.GameType == 0){
		      SetDragObjPostion(eventData);
		}

        }

	void SetDragObjPostion(PointerEventData eventData)

        {

	        Vector3 globalMousePos;



	        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, eventData.position, eventData.pressEventCamera, out globalMousePos))

	        {

		            if (isDrag == true)

		            {

			                Vector3 target_pos = globalMousePos + offset;
					// When target x is beyond ±8, x stays put and only y moves, and only if y is
					// inside ±4.3. Inside the x range, x always follows the pointer while y
					// follows only inside ±4.3.
					if(target_pos.x < -8 || target_pos.x > 8){
						if(target_pos.y < 4.3f && target_pos.y > -4.3f){
							rect.position =new Vector3(rect.position.x,target_pos.y,0);
						}
					}
					else{
					    if(target_pos.y < 4.3f && target_pos.y > -4.3f){
						rect.position = new Vector3(target_pos.x,target_pos.y,0);
					    }else{
						rect.position = new Vector3(target_pos.x,rect.position.y,0);
					    }
				        }
			                // Zeroes local z after setting the world position, so the rect stays
			                // flat in its parent's plane.
			                rect.localPosition = new Vector3(rect.localPosition.x, rect.localPosition.y, 0);

		            }
			

		            else

		            {
		                

		                offset = new Vector3(rect.position.x, rect.position.y, 0) - new Vector3(globalMousePos.x, globalMousePos.y, 0);

		            }

	        }

        }
}
