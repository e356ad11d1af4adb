/*
 * Requests a gameplay profile over the user profile channel and routes the reply, error or timeout
 * to callbacks supplied by the caller. sendGameplayProfileEvent places the given event between
 * that channel's open and leave events in a ChannelRequestHandler and has it report the
 * "gameplay_profile:reply" reply to onGameplayProfileReply. The three callbacks live in fields, so
 * a second call made before the first answers replaces them.
 */
using UnityEngine;
using System;

public class GameplayProfileApi
{
    Action<ChannelResponse> onSuccess;
    Action<ChannelResponse> onError;
    Action<ChannelResponse> onTimeout;

    public void sendGameplayProfileEvent(ClientChannelEvent gameplayProfileEvent, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
    {
        this.onSuccess = onSuccess;
        this.onError = onError;
        this.onTimeout = onTimeout;

        ClientChannelEvent userProfileChannelOpenEvent = UserProfileChannel.open();
        ClientChannelEvent userProfileChannelLeaveEvent = UserProfileChannel.leave();

        ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(userProfileChannelOpenEvent, gameplayProfileEvent, userProfileChannelLeaveEvent);
        channelRequestHandler.execute("gameplay_profile:reply", onGameplayProfileReply, onChannelOpenError, onChannelOpenTimeout);
    }

    public void onGameplayProfileReply(ChannelResponse channelResponse)
    {
        Debug.Log("Got Gameplay Profile Reply");

        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
    }

    public void onChannelOpenError(ChannelResponse resp)
    {
        Debug.LogError("Gameplay Profile Error :" + resp.data.ToString());

        // Errors are passed on only when their topic is the v2_0 user profile channel; others are
        // logged and dropped.
        if (onError != null && resp.topic == "v2_0:user_profile:channel")
        {
            onError(resp);
        }
    }

    public void onChannelOpenTimeout(ChannelResponse resp)
    {
        Debug.Log("Gameplay Profile Timeout :" + resp.data.ToString());

        // Filtered by the same topic check as errors.
        if (onTimeout != null && resp.topic == "v2_0:user_profile:channel")
        {
            onTimeout(resp);
        }
    }
}
