/*
 * Drives the message-centre button and its count label. While enabled, it listens on
 * MESSAGE_CENTRE_NOTIFICATION, stores each incoming notificationCount and writes it to the label.
 * A click plays the button sound and schedules executeButtonAction 0.2 seconds later. That action
 * opens the message-centre popup only if the last stored count is above zero, so a click does
 * nothing until an update with a positive count has arrived.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageCentreNotificationView : ButtonEffectBehaviour
{
    public Button messageCentreButton;
    public GameObject notificationImageObject;
    public Text notificationCountText;

    /// <summary>
    /// Last count received from a notification update; it starts at 0, so clicks are ignored until
    /// an update arrives.
    /// </summary>
    private int notificationCount;
    private MessageCentreNotificationDelegate messageCentreNotificationDelegate;

    void OnEnable()
    {
        // The handler is kept in a field so that OnDisable can pass it to Unsubscribe.
        messageCentreNotificationDelegate = onMessageCentreNotificationUpdates;
        PubSub.Subscribe(PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION, messageCentreNotificationDelegate);
        renderView();
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.MESSAGE_CENTRE_NOTIFICATION, messageCentreNotificationDelegate);
    }

    public void renderView()
    {
        // Listeners are cleared first because OnEnable runs each time the object is re-enabled;
        // without this, clicks would stack up handlers and open the popup more than once.
        messageCentreButton.onClick.RemoveAllListeners();
        messageCentreButton.onClick.AddListener(() => OnMessageCentreClicked());
    }

    private void OnMessageCentreClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        // Invoke looks up the method by its string name, so renaming executeButtonAction would
        // silently stop the click from working.
        Invoke("executeButtonAction", .2f);
    }

    private void executeButtonAction()
    {
        if (notificationCount > 0)
        {
            PopUpUpdates.BroadcastShowMessageCentreView();
        }
        // This cancels every other pending call. For example, if two clicks 0.1 s apart queue two
        // calls, the first one to run removes the second, so the popup opens once.
        CancelInvoke("executeButtonAction");
    }
    
    // Listening messageCentreNotification model updates
    private void onMessageCentreNotificationUpdates(MessageCentreNotificationModel messageCentreNotificationModel)
    {
        if (messageCentreNotificationModel == null)
        {
            return;
        }
       
        notificationCount = messageCentreNotificationModel.notificationCount;
        // A negative count is still stored above, but the label is left unchanged; a count of 0 is
        // rendered as "0".
        if (messageCentreNotificationModel.notificationCount >= 0) {
            RenderTextView(notificationCountText, messageCentreNotificationModel.notificationCount.ToString());
        }
    }

    /// <summary>
    /// A NullTextLabelException from a missing label is caught and ignored, so the count update
    /// still takes effect.
    /// </summary>
    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }
}
