/*
 * Sends a friend-request status change over the friend-list channel and reports back through
 * callbacks. updateFriendRequestEvent stores the callbacks, then runs a request handler built from
 * the channel's join event, the given event and the leave event, with update_request_status:reply
 * as the reply name.
 */
using Newtonsoft.Json.Linq;

public class UpdateFriendRequestAPI
{
    System.Action<ChannelResponse> onSuccess;
    System.Action<ChannelResponse> onError;
    System.Action<ChannelResponse> onTimeout;

    public UpdateFriendRequestAPI()
    {
    }

    public void updateFriendRequestEvent(ClientChannelEvent friendRequestEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
        // The reply, error and timeout methods read these fields later, so they must be set before
        // the request runs.
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent joinFriendsListChannel = FriendListChannel.open();
        ClientChannelEvent leaveFriendsListChannel = FriendListChannel.leave();

        ChannelRequestHandler requestHander = new ChannelRequestHandler(joinFriendsListChannel, friendRequestEvent, leaveFriendsListChannel);
        requestHander.execute("update_request_status:reply", upateFriendRequestEventReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void upateFriendRequestEventReply(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.Log("Got request frds event Reply");

        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }

    }
    public void onChannelOpenError(ChannelResponse resp)
    {
        if (onError != null)
        {
            // Errors from any other topic are dropped without calling back.
            if (resp.topic == "v1_0:friend_list:channel")
            {
                onError(resp);
            }
        }
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        if (onTimeout != null)
        {
            if (resp.topic == "v1_0:friend_list:channel")
            {
                onTimeout(resp);
            }
        }
    }
}
