/*
 * Runs one request-reply exchange over a channel. It joins with the open event, sends onOpen once
 * that topic reports success, and waits for a server event named eventReplyName. It then sends
 * leave and hands the reply to the caller. It subscribes to server channel events in the
 * constructor and unsubscribes after the reply, an open error or an open timeout, so each instance
 * serves one exchange. execute must be called after construction to store the callbacks and start
 * the join.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ChannelRequestHandler
{	
    private ClientChannelEvent open;
    private ClientChannelEvent onOpen;
    private ClientChannelEvent leave;
    private ServerChannelEventDelegate serverChannelEventDelegate;

    private string channelTopic;
    private string eventReplyName;
    private Action<ChannelResponse> onReceivedReply;
    private Action<ChannelResponse> onChannelOpenError;
    private Action<ChannelResponse> onChannelOpenTimeout;

    public ChannelRequestHandler (ClientChannelEvent open, ClientChannelEvent onOpen, ClientChannelEvent leave)
    {
        this.open = open;
        this.onOpen = onOpen;
        this.leave = leave;
        // The open event's data must be a ChannelJoinRequest, or this cast throws; its topic is
        // used to recognise the matching open success.
        channelTopic = ((ChannelJoinRequest)this.open.data).topic;
        serverChannelEventDelegate = new ServerChannelEventDelegate (onUpdate);
        PubSub.Subscribe (PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
    }

    public void execute (string eventReplyName, 
        Action<ChannelResponse> onReceivedReply,
        Action<ChannelResponse> onChannelOpenError,
        Action<ChannelResponse> onChannelOpenTimeout)
    {        
        this.eventReplyName = eventReplyName;
        this.onReceivedReply = onReceivedReply;
        this.onChannelOpenError = onChannelOpenError;
        this.onChannelOpenTimeout = onChannelOpenTimeout;
        broadcastClientChannelEvent (open);
    }

    public void onUpdate(ServerChannelEvent response)
    {
        if (response.eventType == ServerChannelEventType.ChannelOpenSuccess) {
            channelOpenSuccess ((ChannelResponse)response.data);
        } else if (response.eventType == ServerChannelEventType.ChannelOpenError) {
            channelOpenError ((ChannelResponse)response.data);
        } else if (response.eventType == ServerChannelEventType.ChannelOpenTimeout) {
            channelOpenTimeout ((ChannelResponse)response.data);
        } else if (response.eventName == eventReplyName) {            
            if(leave != null){
                broadcastClientChannelEvent (leave);
            }            
            if (onReceivedReply != null) {
                onReceivedReply (((ChannelResponse)response.data));
            }
            unsubscribeServerChannelEvent ();
        }
    }

    private void channelOpenSuccess(ChannelResponse response)
    {
        // Success events for other topics are ignored, because every subscribed handler receives
        // all server channel events.
        if (channelTopic == response.topic) {
            if (onOpen != null) {
                broadcastClientChannelEvent (onOpen);
            }
        }
    }

    /// <summary>
    /// Error and timeout have no topic check here, so they end this exchange whichever channel
    /// reported them.
    /// </summary>
    private void channelOpenError(ChannelResponse response)
    {        
        if (onChannelOpenError != null) {
            onChannelOpenError (response);
        }
        unsubscribeServerChannelEvent ();
    }

    private void channelOpenTimeout(ChannelResponse response)
    {      
        if (onChannelOpenTimeout != null) {
            onChannelOpenTimeout (response);
        }
        unsubscribeServerChannelEvent ();        
    }

    private void broadcastClientChannelEvent(ClientChannelEvent clientChannelEvent)
    {
        PubSub.Broadcast (PubSubSubscriptionsType.CLIENT_CHANNEL_EVENT, clientChannelEvent);
    }

    private void unsubscribeServerChannelEvent()
    {
        PubSub.Unsubscribe (PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
    }

}
