// A small working replacement of outside code (a UI drag helper), written from the game's callers:
// it sits on the jigsaw piece prefab "piece_" and JigsawManager.cs sets enabled = false once the
// piece is placed. While enabled, the piece follows the pointer and keeps its grab offset.
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	Vector3 offset = Vector3.zero;

	public void OnBeginDrag(PointerEventData eventData)
	{
		Vector3 pos;
		if (enabled && PointerWorld(eventData, out pos))
		{
			offset = transform.position - pos;
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		Move(eventData);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		Move(eventData);
	}

	void Move(PointerEventData eventData)
	{
		Vector3 pos;
		if (enabled && PointerWorld(eventData, out pos))
		{
			transform.position = pos + offset;
		}
	}

	// The pointer on the piece's own plane, as MiniUGUIDrag.cs does it.
	bool PointerWorld(PointerEventData eventData, out Vector3 pos)
	{
		RectTransform rt = GetComponent<RectTransform>();
		return RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out pos);
	}
}
