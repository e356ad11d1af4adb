/*
 * Sends a claim for one achievement over the bonus channel. It builds open, claim and leave events
 * and hands them to a ChannelRequestHandler, which waits for the "achievement_claim:reply" event.
 * The outcome is passed on to callbacks kept in instance fields, so a second call on the same
 * instance replaces the callbacks of the first.
 */
using System;
using UnityEngine;

public class AchievementClaimApi
{
	private Action<ChannelResponse> onSuccess;
	private Action<ChannelResponse> onError;
	private Action<ChannelResponse> onTimeout;

	public AchievementClaimApi()
	{
	}

	public void sendAchievementClaimEvent(string achievementUID, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout)
	{
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;
		ClientChannelEvent channelOpenEvent = BonusChannel.open();
		ClientChannelEvent channelLeaveEvent = BonusChannel.leave();
		ClientChannelEvent claimEvent = BonusChannel.claimAchievementBonus(achievementUID);
		// The three events are passed in the order open, request, leave; the reply event name is
		// what marks this request as successful.
		new ChannelRequestHandler(channelOpenEvent, claimEvent, channelLeaveEvent).execute("achievement_claim:reply", this.onAchievementClaimReply, this.onChannelOpenError, this.onChannelOpenTimeout);
	}

	public void onAchievementClaimReply(ChannelResponse channelResponse)
	{
		Debug.Log("Got Achievement Claim Reply");
		if (this.onSuccess != null) {
			this.onSuccess(channelResponse);
		}
	}

	public void onChannelOpenError(ChannelResponse resp)
	{
		// Only responses on the bonus channel topic reach the caller's error callback; responses
		// on other topics are logged but not forwarded.
		if (this.onError != null && resp.topic == "v2_0:bonus:channel") {
			this.onError(resp);
		}
		Debug.LogError("Achievement Claim Error:" + resp.data.ToString());
	}

	public void onChannelOpenTimeout(ChannelResponse resp)
	{
		Debug.Log("Achievement Claim Timeout:" + resp.data.ToString());
		// Same topic filter as the error path, but here the log line comes before the check.
		if (this.onTimeout != null && resp.topic == "v2_0:bonus:channel") {
			this.onTimeout(resp);
		}
	}
}
