/// <summary>
/// Collects handlers for token-updated events in a multicast delegate field. Broadcast invokes them
/// in the order they were added and does nothing when none remain; Unsubscribe drops one copy of a
/// handler, so duplicates need matching removals.
/// </summary>
public class AuthTokenUpdatedSubscription : Subscriber<AuthTokenUpdatedDelegate, AuthTokenUpdatedModel>
{
    private AuthTokenUpdatedDelegate authTokenUpdatedDelegates;
    public void Subscribe(AuthTokenUpdatedDelegate authTokenUpdatedDelegate)
    {
        authTokenUpdatedDelegates += authTokenUpdatedDelegate;
    }

    public void Unsubscribe(AuthTokenUpdatedDelegate authTokenUpdatedDelegate)
    {
        authTokenUpdatedDelegates -= authTokenUpdatedDelegate;
    }

    public void Broadcast(AuthTokenUpdatedModel authTokenUpdatedModel)
    {
        if(authTokenUpdatedDelegates != null)
        {
            authTokenUpdatedDelegates(authTokenUpdatedModel);
        }
    }
}
