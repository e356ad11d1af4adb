using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;

#if UNITY_EDITOR
using UnityEditor.SceneManagement;
#endif

public class DragMe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {


	private RectTransform draggingPanel;
	private Vector3 itemStartPosition;
	private	CanvasGroup	group;

	void Awake()
	{
		group = gameObject.AddComponent<CanvasGroup>();
	}

	#region IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData eventData)
	{
		group.blocksRaycasts = false;
		draggingPanel = transform.parent as RectTransform;
		itemStartPosition = transform.localPosition;
		SetDraggedPosition(eventData);
	}

	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{

		SetDraggedPosition(eventData);

	}

	private void SetDraggedPosition (PointerEventData eventData)
	{
		if (eventData.pointerEnter != null && eventData.pointerEnter.transform as RectTransform != null)
		{
			draggingPanel = eventData.pointerEnter.transform as RectTransform;
		}

		var rt = GetComponent<RectTransform>();
		Vector3 globalMousePos;
		if(RectTransformUtility.ScreenPointToWorldPointInRectangle(draggingPanel, eventData.position, eventData.pressEventCamera, out globalMousePos))
		{
			rt.position = globalMousePos;
			rt.rotation = draggingPanel.rotation;
		}

	}
	#endregion

	#region IEndDragHandler implementation

	public void OnEndDrag (PointerEventData eventData)
	{
		group.blocksRaycasts = true;
		transform.DOLocalMove(itemStartPosition, .3f).SetEase(Ease.Linear);
	}

	#endregion


	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
			return null;

		var comp = go.GetComponent<T>();

		if (comp != null)
			return comp;

		var t = go.transform.parent;
		while (t != null && comp == null)
		{
			comp = t.gameObject.GetComponent<T>();
			t = t.parent;
		}
		return comp;
	}


}
