/// <summary>
/// Requests the friends list over the friend-list channel and hands the reply to the caller.
/// getFriendsListEvent stores the callbacks first, since the reply, error and timeout methods read
/// them later. It then runs a request handler built from the join event, the list event and the
/// leave event, waiting for friends_list:reply. Calling again on one instance swaps the callbacks
/// for any reply still pending.
/// </summary>
public class FriendsListAPI
{

    System.Action<ChannelResponse> onSuccess;
    System.Action<ChannelResponse> onError;
    System.Action<ChannelResponse> onTimeout;

    public FriendsListAPI()
    {
    }

    public void getFriendsListEvent(ClientChannelEvent friendsListEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent joinFriendsListChannel = FriendListChannel.open();
        ClientChannelEvent leaveFriendsListChannel = FriendListChannel.leave();

        ChannelRequestHandler requestHander = new ChannelRequestHandler(joinFriendsListChannel, friendsListEvent, leaveFriendsListChannel);
        requestHander.execute("friends_list:reply", friendsListReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void friendsListReply(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.Log("Got frds list Reply");

        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }

    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        if (onError != null)
        {
            // A failure on any other topic is ignored and no callback runs.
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
