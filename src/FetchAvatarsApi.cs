/*
 * Runs one avatar catalogue request and routes its outcome to the caller. getAllAvatars stores the
 * three callbacks in fields, then hands a ChannelRequestHandler the open, request and leave
 * messages for the profile channel. The handler calls back into this instance. A reply is always
 * passed on, but an error or a timeout is passed on only when it concerns the profile channel.
 */
using System;
using UnityEngine;

/// <summary>
/// Asks the user profile channel for the avatar catalogue newer than the given time stamp, and
/// waits for "avatars:reply".
/// </summary>
public class FetchAvatarsApi {

    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    /// <summary>
    /// The callbacks live in fields rather than closures, so calling again on the same instance
    /// replaces them for any reply still pending; a null callback is simply skipped.
    /// </summary>
    public void getAllAvatars (string avatarsTimeStamp, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout) {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;
        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler (UserProfileChannel.open (), UserProfileChannel.getAllAvatars (avatarsTimeStamp), UserProfileChannel.leave ());
        channelRequestHandler.execute (EventReply.avatarsReceived, onAvatarsReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onAvatarsReply (ChannelResponse channelResponse) {
        if (onSuccess != null) {
            onSuccess (channelResponse);
        }
    }

    /// <summary>
    /// The error is logged whatever its topic, but forwarded only for the profile channel, so a
    /// failure reported under another topic reaches no caller.
    /// </summary>
    public void onChannelOpenError (ChannelResponse resp) {
        Debug.LogError ("Fetch Avatars Error: " + resp.data.ToString ());
        if (onError != null && resp.topic == Topic.profileChannel) {
            onError (resp);
        }
    }

    public void onChannelOpenTimeout (ChannelResponse resp) {
        if (onTimeout != null && resp.topic == Topic.profileChannel) {
            onTimeout (resp);
        }
    }
}
