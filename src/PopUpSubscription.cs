//PopUpSubscription class to implement pub-sub for popup class

///<Sumamry>
/// This is the popUp component for subscribing/ unsubcribing or notifying.
///<Sumamry>
public class PopUpSubscription : Subscriber<PopUpDelegate, PopUpModel> {
    /// <Summary>
    /// subscribers registered with this subscription
    /// </Summary>
    private PopUpDelegate popUpDelegates;
    
    /// <Summary>
    /// method to subscribe to this subscription
    /// </Summary>
    public void Subscribe(PopUpDelegate popUpDelegate)
    {
        // Duplicates are kept, so a delegate added twice is called twice.
        popUpDelegates = popUpDelegates + popUpDelegate;
    }

    /// <Summary>
    /// method to unsubscribe to this subscription
    /// </Summary>
    public void Unsubscribe(PopUpDelegate popUpDelegate)
    {
        // Removing the last subscriber sets the field back to null.
        popUpDelegates = popUpDelegates - popUpDelegate;
    }

    /// <Summary>
    /// method to notify all subscribers with this subscription
    /// </Summary>
    public void Broadcast(PopUpModel popUpModel)
    {
        // Skips the call when nobody is subscribed; a throwing subscriber stops the ones after it.
        if (popUpDelegates != null)
        {
            popUpDelegates(popUpModel);
        }
    }
}
