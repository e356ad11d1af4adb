/*
 * Turns a client channel request into a call on the ServerChannels it was built with. The event
 * type picks join, push, leave or leave-all, and the event's data is cast to the request type that
 * matches it.
 */
using UnityEngine;
public class ClientChannelMessageHandler {

    private ServerChannels channels;

    public ClientChannelMessageHandler (ServerChannels channels) {
        this.channels = channels;
    }

    public void processRequest (ClientChannelEvent clientChannelEvent) {
        switch (clientChannelEvent.eventType) {

        case ClientChannelEventType.Join:
            // A null data casts to null and the join is skipped; data of another type makes the
            // cast throw.
            ChannelJoinRequest channelJoinRequest = (ChannelJoinRequest) clientChannelEvent.data;
            if (channelJoinRequest != null) {
                channels.JoinChannel (channelJoinRequest.topic, channelJoinRequest.data);
            }
            break;

        case ClientChannelEventType.Event:
            ChannelEventRequest channelEventRequest = (ChannelEventRequest) clientChannelEvent.data;
            channels.Push (channelEventRequest.topic, channelEventRequest.eventName, channelEventRequest.data);
            break;

        case ClientChannelEventType.Leave:
            ChannelLeaveRequest channelLeaveRequest = (ChannelLeaveRequest) clientChannelEvent.data;
            channels.LeaveChannel (channelLeaveRequest.topic);
            break;

        // Event types not listed here fall through the switch and are ignored.
        case ClientChannelEventType.LeaveAll:
            channels.LeaveAll ();
            break;
        }
    }
}
