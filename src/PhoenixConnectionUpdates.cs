/// <summary>
/// Publishes Phoenix socket connection states over PubSub on the PHOENIX_CONNECTION topic. Each of
/// the five methods creates a new PhoenixConnectionModel, sets its connectionState to success,
/// disconnected, closed, error or retrying, and broadcasts it. No state is kept between calls, so
/// repeated calls send repeated events.
/// </summary>
public class PhoenixConnectionUpdates
{
    public static void BroadcastConnected()
    {
        PhoenixConnectionModel phoenixConnectionEvent = new PhoenixConnectionModel();
        phoenixConnectionEvent.connectionState = PhoenixConnectionState.CONNECTION_SUCCESS;

        PubSub.Broadcast(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionEvent);
    }

    public static void BroadcastDisconnected()
    {
        PhoenixConnectionModel phoenixConnectionEvent = new PhoenixConnectionModel();
        phoenixConnectionEvent.connectionState = PhoenixConnectionState.DISCONNECTED;

        PubSub.Broadcast(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionEvent);
    }

    /// <summary>
    /// The closed event is the only one that sets socketId, letting listeners tell which socket
    /// closed; the other four leave it unset.
    /// </summary>
    public static void BroadcastClosed(int socketId)
    {
        PhoenixConnectionModel phoenixConnectionEvent = new PhoenixConnectionModel();
        phoenixConnectionEvent.socketId = socketId;
        phoenixConnectionEvent.connectionState = PhoenixConnectionState.CLOSED;

        PubSub.Broadcast(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionEvent);
    }

    public static void BroadcastConnectionError()
    {
        PhoenixConnectionModel phoenixConnectionEvent = new PhoenixConnectionModel();
        phoenixConnectionEvent.connectionState = PhoenixConnectionState.CONNECTION_ERROR;

        PubSub.Broadcast(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionEvent);
    }

    public static void BroadcastConnectionRetry()
    {
        PhoenixConnectionModel phoenixConnectionEvent = new PhoenixConnectionModel();
        phoenixConnectionEvent.connectionState = PhoenixConnectionState.RETRYING;

        PubSub.Broadcast(PubSubSubscriptionsType.PHOENIX_CONNECTION, phoenixConnectionEvent);
    }
}
