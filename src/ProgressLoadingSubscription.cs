/// <summary>
/// Holds progress-loading listeners in one multicast delegate. Subscribe and Unsubscribe add or
/// remove a handler, and Broadcast calls each handler in turn, doing nothing while none are
/// subscribed.
/// </summary>
public class ProgressLoadingSubscription : Subscriber<ProgressLoadingDelegate, ProgressLoadingEvent>
{

    private ProgressLoadingDelegate progressLoadingDelegates;

    public void Subscribe(ProgressLoadingDelegate progressLoadingDelegate)
    {
        progressLoadingDelegates += progressLoadingDelegate;
    }

    public void Unsubscribe(ProgressLoadingDelegate progressLoadingDelegate)
    {
        progressLoadingDelegates -= progressLoadingDelegate;
    }

    public void Broadcast(ProgressLoadingEvent progressLoadingEvent)
    {
        if (progressLoadingDelegates != null)
        {
            progressLoadingDelegates(progressLoadingEvent);
        }
    }
}
