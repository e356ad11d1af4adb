/// <summary>
/// Keeps the GAMES subscribers in one multicast delegate: Subscribe and Unsubscribe add or remove a
/// handler, and Broadcast invokes every handler with the same GamesModel, doing nothing when none
/// is registered.
/// </summary>
public class GamesSubscription:Subscriber<GamesDelegate, GamesModel>
{

    private GamesDelegate gamesDelegates;

    public void Subscribe(GamesDelegate gamesDelegate)
    {
        gamesDelegates += gamesDelegate;
    }

    public void Unsubscribe(GamesDelegate gamesDelegate)
    {
        // Removing a handler that was never added leaves the delegate unchanged.
        gamesDelegates -= gamesDelegate;
    }

    public void Broadcast(GamesModel gamesModel)
    {
        if(gamesDelegates != null)
        {
            gamesDelegates.Invoke(gamesModel);
        }
    }
}
