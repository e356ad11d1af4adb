/// <summary>
/// Subscription class that manages subscriptions for information pop up
/// </summary>
public class InfoPopUpSubscription : Subscriber<InfoPopUpDelegate, InfoPopUpEvent> {
    //Delegates registered for information pop up events
    private InfoPopUpDelegate infoPopUpDelegates;

    /// <Summary>
    /// method to handle the subscription for information pop up events
    /// </Summary>
    public void Subscribe(InfoPopUpDelegate infoPopUpDelegate)
    {
        // Subscribing the same delegate twice makes it run twice per broadcast.
        infoPopUpDelegates = infoPopUpDelegates + infoPopUpDelegate;
    }

    /// <Summary>
    /// method to handle the unsubscription for information pop up events
    /// </Summary>
    public void Unsubscribe(InfoPopUpDelegate infoPopUpDelegate)
    {
        // Removes the most recent matching registration; an unregistered delegate leaves the list
        // unchanged, and removing the last one leaves null.
        infoPopUpDelegates = infoPopUpDelegates - infoPopUpDelegate;
    }

    /// <Summary>
    /// method to handle the broadcasting for information pop up events
    /// </Summary>
    public void Broadcast(InfoPopUpEvent infoPopUpEvent)
    {
        // The field is null when there are no subscribers, and invoking null would throw.
        if (infoPopUpDelegates != null)
        {
            infoPopUpDelegates(infoPopUpEvent);
        }
    }
}
