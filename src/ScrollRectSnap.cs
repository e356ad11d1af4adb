using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
 
/// <summary>
/// Infinite carousel: children of the ScrollRect content are scaled by distance to centerTransform,
/// wrapped from one end to the other, and snapped so the nearest child sits at the center.
/// </summary>
public class ScrollRectSnap : MonoBehaviour,IBeginDragHandler, IDragHandler, IEndDragHandler {
    #region public delegate type
	public delegate void PageSnapChange(int page);        //delegate type to hold method for event when page is turned.
	public event PageSnapChange onPageChange;             //actual event...which we need to assign
	#endregion
 
    #region private vars
    [SerializeField] private RectTransform centerTransform;
    private UnityEngine.UI.ScrollRect scrollRect;
	private RectTransform scrollContent;                    // Content of Scroll Rects
	private List<RectTransform> items = new List<RectTransform>();    //stores every button in the content
	private int itemCount;                                  //number of buttons
	private int minItemNumber;                              //button closest to the center
	private int itemDistance;                               //distance between two buttons
	private Vector2 newAnchoredPosition = Vector2.zero;
    [SerializeField] private int startButton = 1;               //starts at this button......Always give positive values
	private float[] itemDistanceArray;                             //distance of every button from the center
	private float[] itemDistanceRepositionArray;
    private float treshold = 100f;                          //position at which we should add a new button
	private float disableMarginX;                           //position at which we should disable a button
	private bool isdragging = false;                        //if true we should not lerp to center
    private bool isItemLerped = false;
	private float lerpSpeed = 10f;
	private bool targetNearestItem = true; 					//If true should target the nearest item as minItemNumber
	#endregion
	
	#region MONOBEHAVIOUR METHODS
	void Start () {
		Init();
	}
	
	void Init(){

		scrollRect = GetComponent<UnityEngine.UI.ScrollRect>();
		// Unrestricted movement is needed because wrapped children move outside the content's
		// original bounds; elastic or clamped movement would fight the wrap.
		scrollRect.movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
		scrollContent = scrollRect.content;
        
		//Get all buttons as Reference into items list
		for(int i=0;i<scrollRect.content.childCount;i++){
			items.Add(scrollRect.content.GetChild(i).GetComponent<RectTransform>());	
		}
		
		//Calculate all needed values from available buttons
		itemCount = items.Count;
		itemDistanceArray = new float[itemCount];
        itemDistanceRepositionArray = new float[itemCount];
		// Spacing is taken from the first two children only, so at least two children are required
		// and all must be evenly spaced along x.
		itemDistance = (int)(Mathf.Abs (items[1].anchoredPosition.x - items[0].anchoredPosition.x));
		// Half the total strip width. Example: 5 items 200 apart gives 500, so an item wraps once
		// it passes 500 (plus treshold) right or -500 left.
		disableMarginX = (itemDistance * itemCount)/2;

        //Set Content at wishing button

        scrollContent.anchoredPosition = new Vector2((startButton - 1) * -itemDistance, scrollContent.anchoredPosition.y);
    }
 
	void Update() {
		
		for(int i=0;i< itemCount;i++){

            itemDistanceRepositionArray[i] = centerTransform.position.x - items[i].GetComponent<RectTransform>().position.x;

            itemDistanceArray[i] = Mathf.Abs(itemDistanceRepositionArray[i]);

            //Ändert die Buttongröße abhängig der Distanz zum Center.
            float newScale = Mathf.Max (0.7f, 1.2f / (1 + itemDistanceArray[i] / 20.0f));
            items[i].transform.localScale = new Vector3(newScale,newScale,1.0f);


            // Gibt den Button der am nähesten zum Center ist, die Variable minItemNumber zurück, sofern das Bool targetNearestItem true ist.
            if (targetNearestItem){
                // Ties keep the highest index, because later equal items overwrite minItemNumber.
                float minDistance = Mathf.Min (itemDistanceArray);
                
                if (minDistance == itemDistanceArray[i]) {
                    minItemNumber = i;
                }
            }

            //Sorgt dafür das die Items am Anfang und Ende der Liste wieder von hinten bzw vorne eingeordnet werden.
			if (scrollRect.transform.InverseTransformPoint(items[i].gameObject.transform.position).x > disableMarginX + treshold) {
				newAnchoredPosition = items[i].anchoredPosition;
				// Moving by the whole strip width keeps spacing unchanged after the wrap.
				newAnchoredPosition.x -= itemCount * itemDistance;
				items[i].anchoredPosition = newAnchoredPosition;
				// Sibling order is rotated with the position so child indices keep matching the
				// visual order used by later wraps.
				scrollRect.content.GetChild(itemCount-1).transform.SetAsFirstSibling();
			}
			else if (scrollRect.transform.InverseTransformPoint(items[i].gameObject.transform.position).x < -disableMarginX) {
				newAnchoredPosition = items[i].anchoredPosition;
				newAnchoredPosition.x += itemCount * itemDistance;
				items[i].anchoredPosition = newAnchoredPosition;
				scrollRect.content.GetChild(0).transform.SetAsLastSibling();
			}
		}
		
		//If item is not being dragged we lerp it to center
		if(!isdragging){
			// Content x is the negated child x because centering a child means shifting the
			// content the opposite way.
			LerpToCentre (-items [minItemNumber].anchoredPosition.x);
		}
	}
	
	//Lerp to the child position
	void LerpToCentre(float position){
		float newX = Mathf.Lerp(scrollContent.anchoredPosition.x,position, Time.deltaTime*lerpSpeed);

		// Compares magnitudes within 1 unit, so the page event fires once per snap; isItemLerped
		// blocks repeats until the next drag or GotoItem resets it.
		if(Mathf.Abs(newX)>= Mathf.Abs(position)-1 && Mathf.Abs (newX) <= Mathf.Abs (position) +1 && !isItemLerped) {
            if (onPageChange != null)
            {
				onPageChange(minItemNumber);
            }
            isItemLerped = true;
		}
        Vector2 newPosition = new Vector2(newX,scrollContent.anchoredPosition.y);
		scrollContent.anchoredPosition = newPosition;
    }

	#endregion

	#region PUBLIC METHODS
	
	//Call this on Begin Drag Event of the scroll rect
	public void StartDrag()  {
        isItemLerped = false;
		// GotoItem relies on lerpSpeed being reset here.
		lerpSpeed = 10; //Reset the LerpSpeed for GotoItem()
		isdragging = true;
		targetNearestItem = true; //Allow Update() to append minItemNumber
	}
	
	//Call this on End Drag Event of the scroll Rect
	public void EndDrag(){
		isdragging = false;
	}

    public void GotoItem(int itemIndex){
        targetNearestItem = false;
        isItemLerped = false;
		// itemIndex is 1-based like startButton; Update stops picking the nearest item until the
		// next drag.
		minItemNumber = itemIndex-1;
    }
	#endregion

    #region IDragHandler implementation
    public void OnBeginDrag(PointerEventData eventData)
    {
        StartDrag();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Called every drag frame so a snap started by GotoItem is cancelled as soon as the user
        // drags.
        StartDrag();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        EndDrag();
    }
    #endregion
}
