/// <summary>
/// Fetches the list of friend requests the player has received over the friend-list channel.
/// getFriendRequestReceivedListEvent records the three callbacks. It then executes a request
/// handler made from the channel's join event, the given list event and its leave event, naming
/// user_receive_list:reply as the reply. Replies go to onSuccess. Errors and timeouts go to their
/// callbacks only when set and only for the friend-list channel topic.
/// </summary>
public class GetFriendRequestReceivedListAPI
{
    System.Action<ChannelResponse> onSuccess;
    System.Action<ChannelResponse> onError;
    System.Action<ChannelResponse> onTimeout;

    public GetFriendRequestReceivedListAPI()
    {
    }

    public void getFriendRequestReceivedListEvent(ClientChannelEvent frdsRequestReceivedListEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
        // These are held per instance, so a second call replaces them for any reply still pending.
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent joinFriendsListChannel = FriendListChannel.open();
        ClientChannelEvent leaveFriendsListChannel = FriendListChannel.leave();

        ChannelRequestHandler requestHander = new ChannelRequestHandler(joinFriendsListChannel, frdsRequestReceivedListEvent, leaveFriendsListChannel);
        requestHander.execute("user_receive_list:reply", frdsRequestReceivedListReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void frdsRequestReceivedListReply(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.Log("Got Frds Request received list Reply");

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
            if (resp.topic == "v1_0:friend_list:channel")
            {
                onTimeout(resp);
            }
        }
    }
}
