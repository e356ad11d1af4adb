/*
 * While enabled, receives pop-up requests from PubSub and keeps only the latest REBUY one, then
 * applies it on the next Update. If shouldEnable is true it shows the rebuy panel, creating it
 * under this transform on first use; otherwise it hides an existing panel. The static instance
 * points to the RebuyView that woke most recently.
 */
using UnityEngine;
using UnityEngine.Events;

public  class RebuyView : MonoBehaviour
{
    private RebuyPanelView rebuyPanelView;
    private PopUpDelegate popUpDelegate;
    public static RebuyView instance;
    private PopUpModel lastPopUpModel;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    private void Update()
    {
        if(lastPopUpModel != null)
        {
            //render
            RebuyModel rebuyModel = (RebuyModel)lastPopUpModel.data;
            // The pop-up data must be a RebuyModel, or the cast throws.
            if (rebuyModel.shouldEnable)
            {
                if (rebuyPanelView == null)
                {
                    rebuyPanelView = RuntimeObjectGenetor.GenerateAndAssignComponent<RebuyPanelView>("RebuyViewPanel", this.transform);
                }
                rebuyPanelView.renderPanelView(rebuyModel);
            }
			else if (!rebuyModel.shouldEnable && rebuyPanelView != null) 
			{
				rebuyPanelView.DisablePanel ();
			}
            // Each request is applied once; requests arriving between frames overwrite each other,
            // so only the last one takes effect.
            lastPopUpModel = null;
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        if (popUpModel.popUpType == PopUpType.REBUY)
        {
            lastPopUpModel = popUpModel;
        }
    }

    public bool isCurrentlyActive ()
    {
        if(rebuyPanelView == null)
        {
            return false;
        }
        return rebuyPanelView.gameObject.activeInHierarchy;
    }
}
