/*
 * Moves a RectTransform by dragging it in its parent's local space. A drag starts from wherever
 * the item is and keeps the pointer's offset from where the drag began. Movement happens only
 * while the pointer is held down on this object, as tracked by the pointer-down and pointer-up
 * handlers. The object that receives these events can differ from the one it moves, which is
 * giftItem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GiftDragHandler : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public RectTransform giftItem;

    private RectTransform itemBeingDragged
    {
        get
        {
            return giftItem;
        }
    }

    private Vector3 itemStartPosition;
    private Vector3 defaultLeverLocalPosition;
    private Vector3 defaultLeverLocalScale;
    private Vector2 defaultLocalPointerPosition;

    bool isPointerOnHandle;
    bool isdragover;

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData data)
    {
        // Stores the pointer's drag-start position in the parent's local space, so that OnDrag can
        // turn later pointer positions into an offset.
        RectTransformUtility.ScreenPointToLocalPointInRectangle((itemBeingDragged.parent as RectTransform), data.position, data.pressEventCamera, out defaultLocalPointerPosition);

        itemStartPosition = itemBeingDragged.localPosition;
        isdragover = false;
    }

    #endregion


    public void OnDrag(PointerEventData data)
    {
        var localPointerPosition = Vector2.zero;

        // The item moves by the change in pointer position since OnBeginDrag. For example, a start
        // pointer of (10,20), a current pointer of (40,25) and a start item position of (100,0)
        // place the item at (130,5).
        if (isPointerOnHandle && RectTransformUtility.ScreenPointToLocalPointInRectangle((itemBeingDragged.parent as RectTransform), data.position, data.pressEventCamera, out localPointerPosition))
        {
            Vector3 offsetToDefaultLocalMousePosition = (Vector3)(localPointerPosition - defaultLocalPointerPosition);

            itemBeingDragged.localPosition = offsetToDefaultLocalMousePosition + itemStartPosition;
        }

    }
    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
        isdragover = true;
    }

    #endregion

    public void OnPointerDown(PointerEventData eventData)
    {
        isPointerOnHandle = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerOnHandle = false;        
    }
}
