/*
 * Unity component that, while enabled, forwards each event published under CLIENT_CHANNEL_EVENT to
 * PhoenixServerInterface.instance.processRequest.
 */
using UnityEngine;

public class PhoenixClient : MonoBehaviour
{
    public static PhoenixClient instance;
    private ClientChannelEventDelegate clientChannelEventDelegte;
    void Awake()
    {
        instance = this;
    }

    public void OnEnable()
    {
        // The delegate is kept in a field so that OnDisable unsubscribes the same object it
        // subscribed.
        clientChannelEventDelegte = new ClientChannelEventDelegate(onClientChannelEvent);
        PubSub.Subscribe(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEventDelegte);
    }
    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEventDelegte);
    }

    public void onClientChannelEvent(ClientChannelEvent clientChannelEvent)
    {
        PhoenixServerInterface.instance.processRequest(clientChannelEvent);
    }

}
