using System;
using UnityEngine;

/// <summary>
/// Joins the channels the client keeps open while connected: the user updates channel. A
/// timed-out join is tried again.
/// </summary>
public class PhoenixJoinNecessaryChannels : MonoBehaviour {

    private Action onJoinSuccess;

    public void join (Action onJoinSuccess) {
        this.onJoinSuccess = onJoinSuccess;
        new UserUpdatesJoinApi ().joinUserUpdatesChannel (onUserUpdatesChannelJoin, onUserUpdatesChannelError, onUserUpdatesChannelTimeout);
    }

    private void onUserUpdatesChannelJoin (ChannelResponse resp) {
        if (onJoinSuccess != null) {
            onJoinSuccess.Invoke ();
        }
    }

    private void onUserUpdatesChannelError (ChannelResponse resp) {
        Debug.LogError ("User Updates Channel Join Error " + resp.data.ToString ());
    }

    private void onUserUpdatesChannelTimeout (ChannelResponse resp) {
        join (onJoinSuccess);
    }
}
