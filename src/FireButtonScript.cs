/*
 * Turns touches on this UI element into fire commands: pointer down starts firing and pointer up
 * stops it.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class FireButtonScript : MonoBehaviour,IPointerUpHandler,IPointerDownHandler,IDragHandler {
	/// <summary>
	/// Holds the latest pointer position in screen pixels.
	/// </summary>
	Vector3 vec3;
	public void OnPointerDown (PointerEventData eventData){
	
		
		GameManager.Instance.shootcontrol.FireDown();
		vec3 =eventData.position;

	}
	public void OnPointerUp (PointerEventData eventData){

		GameManager.Instance.shootcontrol.FireUp();
		vec3 =eventData.position;
	}
	public void OnDrag(PointerEventData eventData){
		vec3 = eventData.position;
		
	}
}
