/*
 * Shows the message centre panel and keeps its message list current. A notification arriving over
 * PubSub only stores the list and raises a flag. Update then renders the list on the next frame if
 * the panel is open. An inactive panel gets the stored list when a MESSAGE_CENTRE pop-up opens it.
 * Subscriptions are made in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageCentreView : MonoBehaviour
{   
    public MessageCentrePanelView messageCentrePanelView;
    private MessageCentreNotificationDelegate messageCentreNotificationDelegate;
    private PopUpDelegate popUpDelegate;
    private List<MessageCentreModel> messages;
    private bool canRenderMessages = false;

    void OnEnable()
    {
        // Each enable also asks for the referred-user credit amount, before the subscriptions are
        // made.
        BranchIO.instance.GetReferredUserCreditAmount ();
        popUpDelegate = new PopUpDelegate(onPopUpRequest);
        PubSub.Subscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);

        messageCentreNotificationDelegate = new MessageCentreNotificationDelegate (onMessageCenterNotification);
        PubSub.Subscribe(PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION, messageCentreNotificationDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe (PubSubSubscriptionsType.POP_UP, popUpDelegate);
        PubSub.Unsubscribe (PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION, messageCentreNotificationDelegate);
    }

    void Update() {
        if(canRenderMessages) {
            if(messageCentrePanelView.isPanelActive()) {
                messageCentrePanelView.renderNotifiedMessages (messages);
            }
            // The flag is cleared even when the panel is closed, because opening the panel renders
            // the stored list anyway.
            canRenderMessages = false;
        }
    }
        
    public void onPopUpRequest(PopUpModel popUpModel) {
        if (popUpModel.popUpType == PopUpType.MESSAGE_CENTRE) {
            enableMessageCentrePanel ();
        } 
    }

    public void enableMessageCentrePanel() {
        EffectsUpdates.BroadcastButtonClickSound ();

        messageCentrePanelView.onShowMessageCentrePanel ();
        // messages is null until the first notification arrives, and it is passed on as is.
        messageCentrePanelView.renderNotifiedMessages (messages);
    }

    private void onMessageCenterNotification(MessageCentreNotificationModel messageCentreNotificationModel) {
        if (messageCentreNotificationModel == null || messageCentreNotificationModel.messages == null) {
            return;
        }

        renderMessages (messageCentreNotificationModel.messages);
    }

    private void renderMessages(List<MessageCentreModel> messages) {
        this.messages = messages;
        canRenderMessages = true;
    }
}
