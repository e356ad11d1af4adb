/// <summary>
/// Sends a friends search event on the friend-list channel and passes the result back through the
/// given callbacks. The callbacks are saved in fields before the request handler runs. That handler
/// is built from join, search and leave events and expects friends_search_list:reply. The reply
/// method then forwards to onSuccess if it is set. Null callbacks are skipped rather than invoked.
/// </summary>
public class FriendsSearchListAPI
{
    System.Action<ChannelResponse> onSuccess;
    System.Action<ChannelResponse> onError;
    System.Action<ChannelResponse> onTimeout;

    public FriendsSearchListAPI()
    {
    }

    public void friendsSearchListEvent(ClientChannelEvent frdsSearchListEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent joinFriendsListChannel = FriendListChannel.open();
        ClientChannelEvent leaveFriendsListChannel = FriendListChannel.leave();

        ChannelRequestHandler requestHander = new ChannelRequestHandler(joinFriendsListChannel, frdsSearchListEvent, leaveFriendsListChannel);
        requestHander.execute("friends_search_list:reply", frdsSearchListReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void frdsSearchListReply(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.Log("Got frds search list Reply");

        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }

    }
    public void onChannelOpenError(ChannelResponse resp)
    {
        if (onError != null)
        {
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
            // A timeout on a topic other than the friend-list channel never reaches the caller.
            if (resp.topic == "v1_0:friend_list:channel")
            {
                onTimeout(resp);
            }
        }
    }
}
