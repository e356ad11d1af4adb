using System;
using UnityEngine;

/// <summary>
/// Opens the user profile channel, sends one profile update (alias, name, picture) and leaves on
/// its "profile:reply".
/// </summary>
public class UpdateUserProfileApi {

    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public UpdateUserProfileApi () {
    }

    /// <summary>
    /// Callbacks are stored on the instance, so use one instance per request.
    /// </summary>
    public void updateUserProfile (ClientChannelEvent updateProfileEvent, Action<ChannelResponse> Success, Action<ChannelResponse> Error, Action<ChannelResponse> Timeout) {
        this.onSuccess = Success;
        this.onError = Error;
        this.onTimeout = Timeout;
        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (UserProfileChannel.open (), updateProfileEvent, UserProfileChannel.leave ());
        channelRequestHandler.execute (EventReply.updateProfile, onUpdateProfileReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onUpdateProfileReply (ChannelResponse channelResponse) {
        Debug.Log ("Got Update Profile Reply");
        if (onSuccess != null) {
            onSuccess (channelResponse);
        }
    }

    /// <summary>
    /// Only errors and timeouts of the user profile channel reach the caller.
    /// </summary>
    public void onChannelOpenError (ChannelResponse resp) {
        Debug.LogError ("Update Profile Error: " + resp.data);
        if (onError != null && resp.topic == Topic.profileChannel) {
            onError (resp);
        }
    }

    public void onChannelOpenTimeout (ChannelResponse resp) {
        Debug.Log ("Timeout in Update Profile");
        if (onTimeout != null && resp.topic == Topic.profileChannel) {
            onTimeout (resp);
        }
    }
}
