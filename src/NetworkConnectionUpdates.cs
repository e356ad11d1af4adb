/// <summary>
/// Static helpers that publish network connection state changes. Each builds a new
/// NetworkConnectionModel, sets only its state to Connected, Disconnected or Retrying, and
/// broadcasts it on the NETWORK_CONNECTION topic through PubSub. No state is kept between calls, so
/// calling the same helper twice sends two identical events.
/// </summary>
public class NetworkConnectionUpdates
{
    public static void BroadcastConnected()
    {
        NetworkConnectionModel networkConnectionEvent = new NetworkConnectionModel();
        networkConnectionEvent.connectionState = NetworkConnectionState.Connected;
        PubSub.Broadcast(PubSubSubscriptionsType.NETWORK_CONNECTION, networkConnectionEvent);
    }

    public static void BroadcastDisconnected()
    {
        NetworkConnectionModel networkConnectionEvent = new NetworkConnectionModel();
        networkConnectionEvent.connectionState = NetworkConnectionState.Disconnected;
        PubSub.Broadcast(PubSubSubscriptionsType.NETWORK_CONNECTION, networkConnectionEvent);
    }

    public static void BroadcastConnectionRetrying()
    {
        NetworkConnectionModel networkConnectionEvent = new NetworkConnectionModel();
        networkConnectionEvent.connectionState = NetworkConnectionState.Retrying;
        PubSub.Broadcast(PubSubSubscriptionsType.NETWORK_CONNECTION, networkConnectionEvent);
    }
}
