/*
 * Collects BLINDS_CHANGE pop-up requests from PubSub while enabled and renders them on the next
 * Update. The panel child is created on first use and reused afterwards.
 */
using UnityEngine;
using System;

public class BlindsChangeView : MonoBehaviour
{
    private BlindsChangeViewPanel blindsChangeViewPanel;

    private PopUpDelegate popUpDelegate;
    private PopUpModel lastPopUpModel;

    void OnEnable()
    {
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.POP_UP, popUpDelegate);
    }

    void Update()
    {
        if (lastPopUpModel != null)
        {
            if (blindsChangeViewPanel == null) blindsChangeViewPanel = RuntimeObjectGenetor.GenerateAndAssignComponent<BlindsChangeViewPanel>("BlindsChangeViewPanel", transform);
            blindsChangeViewPanel.renderPanelView(lastPopUpModel);
            lastPopUpModel = null;
        }
    }

    public void onPopUpRequest(PopUpModel popUpModel)
    {
        // Filtering on arrival means other pop-up types never overwrite a pending blinds request.
        if (popUpModel.popUpType == PopUpType.BLINDS_CHANGE)
            lastPopUpModel = popUpModel;
    }
}
