/*
 * Joins the auth channel using a token. ChannelRequestHandler gets an open event built from the
 * token, no middle event and a leave event, and reports success when "success:join_auth_channel"
 * arrives. Outcomes are passed to callbacks held in instance fields, so a second call on the same
 * instance replaces the first call's callbacks.
 */
using System;

public class AuthChannelJoinApi
{
	private Action<ChannelResponse> onSuccess;
	private Action<ChannelResponse> onError;
	private Action<ChannelResponse> onTimeout;

	public AuthChannelJoinApi()
	{
	}

	public void joinAuthChannel(AuthToken authToken, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
	{
		UnityEngine.Debug.Log("Doing Token Validation " + authToken.tokenType.ToString());
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;
		ClientChannelEvent channelOpenEvent = AuthChannel.openWithToken(authToken);
		ClientChannelEvent channelLeaveEvent = AuthChannel.leave();
		new ChannelRequestHandler(channelOpenEvent, null, channelLeaveEvent).execute("success:join_auth_channel", this.onAuthChannelJoinSuccess, this.onAuthChannelJoinError, this.onAuthChannelJoinTimeout);
	}

	public void onAuthChannelJoinSuccess(ChannelResponse resp)
	{
		UnityEngine.Debug.Log("Auth Channel Join Success");
		if (this.onSuccess != null) {
			this.onSuccess(resp);
		}
	}

	public void onAuthChannelJoinError(ChannelResponse resp)
	{
		// Error and timeout are forwarded only for the auth channel topic. Unlike the claim API,
		// responses on other topics are not logged.
		if (this.onError != null && resp.topic == "v2_0:auth:channel") {
			this.onError(resp);
		}
	}

	public void onAuthChannelJoinTimeout(ChannelResponse resp)
	{
		if (this.onTimeout != null && resp.topic == "v2_0:auth:channel") {
			this.onTimeout(resp);
		}
	}
}
