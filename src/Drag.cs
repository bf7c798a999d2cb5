/*
 * Lets an object follow the pointer while dragged, then always snaps it back to where the drag
 * started.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

public class Drag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler { 
  
	public Vector3 positionToReturnTo;

	public enum Slot{SINGLE, MULTIPLE, FOOD};
	public Slot typeOfItem;

    public void OnBeginDrag(PointerEventData eventData) {
        positionToReturnTo = this.transform.position;
        // Lets raycasts reach objects under the dragged one, such as drop targets, until the drag
        // ends and blocking is restored.
        GetComponent<CanvasGroup>().blocksRaycasts = false; 
		Debug.Log("OnBeginDrag");
    } 
 
    public void OnDrag(PointerEventData eventData) {
		this.transform.position = eventData.position;
		Debug.Log("OnDrag");
    } 
 
    public void OnEndDrag(PointerEventData eventData) {
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        this.transform.position = positionToReturnTo;
		Debug.Log("OnEndDrag");
    }
}
