using UnityEngine;

/// <summary>
/// Holds one multicast delegate of MessageCentreModel handlers for the Subscriber contract.
/// Broadcast hands the same model to every registered handler and does nothing when none are
/// registered.
/// </summary>
public class MessageCentreSubscription : Subscriber<MessageCentreDelegate, MessageCentreModel>
{
    private MessageCentreDelegate messageCentreDelegate;

    public MessageCentreSubscription()
    {
    }

    public void Subscribe(MessageCentreDelegate messageCentreDelegate)
    {
        // A handler added twice is called twice per Broadcast until it is removed twice.
        this.messageCentreDelegate += messageCentreDelegate;
    }

    public void Unsubscribe(MessageCentreDelegate messageCentreDelegate)
    {
        this.messageCentreDelegate -= messageCentreDelegate;
    }

    public void Broadcast(MessageCentreModel messageCentreModel)
    {
        if (messageCentreDelegate != null)
        {
            messageCentreDelegate(messageCentreModel);
        }
    }
}
