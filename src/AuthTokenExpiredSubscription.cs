/// <summary>
/// Keeps expired-token handlers in one multicast delegate: Subscribe appends, Unsubscribe removes
/// one matching copy, and Broadcast calls them in order with the same model, skipping when empty; a
/// handler added twice runs twice.
/// </summary>
public class AuthTokenExpiredSubscription : Subscriber<AuthTokenExpiredDelegate, AuthTokenExpiredModel>
{
    private AuthTokenExpiredDelegate authTokenExpiredDelegates;
    public void Subscribe(AuthTokenExpiredDelegate authTokenExpiredDelegate)
    {
        authTokenExpiredDelegates += authTokenExpiredDelegate;
    }

    public void Unsubscribe(AuthTokenExpiredDelegate authTokenExpiredDelegate)
    {
        authTokenExpiredDelegates -= authTokenExpiredDelegate;
    }

    public void Broadcast(AuthTokenExpiredModel authTokenExpiredModel)
    {
        if(authTokenExpiredDelegates != null)
        {
            authTokenExpiredDelegates(authTokenExpiredModel);
        }
    }
}
