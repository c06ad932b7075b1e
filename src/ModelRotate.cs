/*
 * Turns the FitCat model about the vertical axis while this UI element is dragged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ModelRotate : MonoBehaviour, IDragHandler {

	public float speed;
	GameObject Model;
	void Awake () {
		Model = GameObject.Find("MainGame").transform.Find ("Fit/FitCat").gameObject;
	}

	public void OnDrag(PointerEventData eventData) {
		SetDraggedRotation(eventData);
	}

	private void SetDraggedRotation(PointerEventData eventData) {
		// Horizontal mouse motion times speed gives the angle; multiplying on the left spins about
		// the parent's up axis, and dragging right turns it by a negative angle.
		Model.transform.localRotation = Quaternion.Euler (0, -Input.GetAxis ("Mouse X") * speed, 0) * Model.transform.localRotation;
	}
}
