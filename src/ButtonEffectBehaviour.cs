/*
 * Gives a pressed UI element a pop effect. DOTween scales objectToShowEffect up to scaleMultiplier
 * on press, and back to one on release or pointer exit, each over 0.2 seconds. storedGameObject
 * holds the press's selected object until release, so re-entering while it is still set scales up
 * again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ButtonEffectBehaviour : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler 
{
	public Transform objectToShowEffect;
	GameObject storedGameObject;
	public float scaleMultiplier = 1.15f;

	public void OnPointerDown(PointerEventData eventData)
	{
		objectToShowEffect.DOScale(Vector3.one * scaleMultiplier,0.2f);
		storedGameObject = eventData.selectedObject;
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		objectToShowEffect.DOScale(Vector3.one,0.2f);
		storedGameObject = null;
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		// check if it's still hold on the button
		if(storedGameObject != null){
			objectToShowEffect.DOScale(Vector3.one * scaleMultiplier,0.2f);
		}
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		objectToShowEffect.DOScale(Vector3.one,0.2f);
	}
}
