/// <summary>
/// Sends an add-friends event over the friend-list channel and reports the outcome through
/// callbacks. addFriendsEvent keeps the three callbacks in fields. It then builds a request handler
/// from the channel's join event, the given event and the leave event. It runs that handler with
/// the reply name add_friends_request:reply and this class's reply, error and timeout methods. The
/// reply goes to onSuccess when one is set.
/// </summary>
public class AddFriendsAPI
{
    System.Action<ChannelResponse> onSuccess;
    System.Action<ChannelResponse> onError;
    System.Action<ChannelResponse> onTimeout;

    public AddFriendsAPI()
    {
    }

    public void addFriendsEvent(ClientChannelEvent addfriendsEvent, System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent joinFriendsListChannel = FriendListChannel.open();
        ClientChannelEvent leaveFriendsListChannel = FriendListChannel.leave();

        ChannelRequestHandler requestHander = new ChannelRequestHandler(joinFriendsListChannel, addfriendsEvent, leaveFriendsListChannel);
        requestHander.execute("add_friends_request:reply", addFriendsEventReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void addFriendsEventReply(ChannelResponse channelResponse)
    {
        UnityEngine.Debug.Log("Got add frds event Reply");

        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }

    }
    public void onChannelOpenError(ChannelResponse resp)
    {
        if (onError != null)
        {
            // Errors and timeouts reach the caller only for the friend-list channel topic; those
            // on any other topic are dropped.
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
