/*
 * Moves this object and a linked lever vertically as a pointer drags, following the pointer's
 * vertical motion at two different rates.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine.EventSystems;


public class SlotLeverHandler : MonoBehaviour 
{
  public RectTransform lever;
  RectTransform rect;

	public void Awake() 
	{
		rect = GetComponent<RectTransform> ();
	}

	public void OnDrag(BaseEventData eventData)
  {
    PointerEventData pointerData = eventData as PointerEventData;
    if (pointerData == null)
      return;

    Vector3 pos = rect.position;
    pos.y += (pointerData.delta.y / 40f);
    rect.position = pos;
    Vector3 leverPos = lever.position;
    // The lever moves at a smaller rate than the handle: a 100-pixel drag moves the handle 2.5
    // units and the lever 1 unit.
    leverPos.y += (pointerData.delta.y / 100f);
    lever.position = leverPos;
  }

}
