/*
 * Keeps one multicast delegate of message-centre notification handlers for the Subscriber
 * contract. Subscribe and Unsubscribe add and remove handlers. Broadcast calls every registered
 * handler in turn with the same model, and does nothing when none remain.
 */
using UnityEngine;

public class MessageCentreNotificationSubscription : Subscriber<MessageCentreNotificationDelegate, MessageCentreNotificationModel>
{
    private MessageCentreNotificationDelegate messageCentreNotificationDelegate;

    public MessageCentreNotificationSubscription()
    {
    }

    public void Subscribe(MessageCentreNotificationDelegate messageCentreNotificationDelegate)
    {
        // Delegate combination keeps duplicates, so a handler subscribed twice runs twice per
        // Broadcast, and one Unsubscribe removes only one copy.
        this.messageCentreNotificationDelegate += messageCentreNotificationDelegate;
    }

    public void Unsubscribe(MessageCentreNotificationDelegate messageCentreNotificationDelegate)
    {
        this.messageCentreNotificationDelegate -= messageCentreNotificationDelegate;
    }

    public void Broadcast(MessageCentreNotificationModel messageCentreNotificationModel)
    {
        // The null check covers the state before any Subscribe and after the last handler is
        // removed, when the field is null.
        if (messageCentreNotificationDelegate != null)
        {
            messageCentreNotificationDelegate(messageCentreNotificationModel);
        }
    }
}
