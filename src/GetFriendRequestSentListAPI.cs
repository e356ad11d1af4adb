/// <summary>
/// Fetches the list of friend requests the player has sent, over the friend-list channel.
/// getFriendRequestSentListEvent saves the callbacks and builds a request handler around the join
/// event, the given list event and the leave event. It executes that handler and waits for
/// user_sent_list:reply. frdsRequestSentListReply then forwards the reply to onSuccess.
/// </summary>
public class GetFriendRequestSentListAPI
{
    System.Action<ChannelResponse> onSuccess;
    System.Action<ChannelResponse> onError;
    System.Action<ChannelResponse> onTimeout;

    public GetFriendRequestSentListAPI()
    {

    }

    public void getFriendRequestSentListEvent(ClientChannelEvent frdsRequestSentListEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent joinFriendsListChannel = FriendListChannel.open();
        ClientChannelEvent leaveFriendsListChannel = FriendListChannel.leave();

        ChannelRequestHandler requestHander = new ChannelRequestHandler(joinFriendsListChannel, frdsRequestSentListEvent, leaveFriendsListChannel);
        requestHander.execute("user_sent_list:reply", frdsRequestSentListReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void frdsRequestSentListReply(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.Log("Got Frds Request Sent list Reply");

        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }

    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        if (onError != null)
        {
            // Only failures on the friend-list channel topic are passed on; with no error callback
            // set, nothing is reported at all.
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
