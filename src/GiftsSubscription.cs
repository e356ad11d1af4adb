/// <summary>
/// Holds subscribers in one multicast delegate. Broadcast calls every subscribed handler in the
/// order they were added, and does nothing when none remain.
/// </summary>
public class GiftsSubscription : Subscriber<GiftsDelegate, GiftsModel>
{
    private GiftsDelegate giftsDelegates;

    public void Subscribe(GiftsDelegate giftsDelegate){
        giftsDelegates += giftsDelegate;
    }

    public void Unsubscribe(GiftsDelegate giftsDelegate)
    {
        giftsDelegates -= giftsDelegate;
    }

    public void Broadcast(GiftsModel giftsModel)
    {
        if (giftsDelegates != null)
        {
            giftsDelegates(giftsModel);
        }
    }
}
