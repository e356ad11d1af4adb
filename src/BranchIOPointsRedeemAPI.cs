/*
 * Sends a points-redeem event over the social channel and routes the reply, error or timeout back
 * to callbacks the caller supplies. sendBranchCreditsRedeemEvent stores the three callbacks in
 * fields, then gives a ChannelRequestHandler an open event, the redeem event and a leave event,
 * and waits for the redeem reply topic. Error and timeout callbacks fire only when the response
 * topic is the social user channel.
 */
using UnityEngine;

public class BranchIOPointsRedeemAPI : MonoBehaviour
{

	private System.Action<ChannelResponse> onSuccess;
	private System.Action<ChannelResponse> onError;
	private System.Action<ChannelResponse> onTimeout;

    public void sendBranchCreditsRedeemEvent(ClientChannelEvent branchRedeemEvent,
        System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
    {
		// The callbacks are held in fields, so calling this again before a reply arrives replaces
		// the earlier call's callbacks.
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;
        ClientChannelEvent open = SocialChannel.open();
		ClientChannelEvent leave = SocialChannel.leave();

		ChannelRequestHandler channelRequestHandler =
			new ChannelRequestHandler(open, branchRedeemEvent, leave);

		channelRequestHandler.execute("user_redeem_points:reply", onBranchRedeemReply, onChannelOpenError, onChannelOpenTimeout);
	}

    public void onBranchRedeemReply(ChannelResponse channelResponse)
    {
        Debug.Log("Redeem Branch credits success");
        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
	}

	
	public void onChannelOpenError(ChannelResponse resp)
	{
		if (onError != null)
		{
			if (resp.topic == "v1_0:social_user:channel")
			{
				onError(resp);
			}
		}
	}

	public void onChannelOpenTimeout(ChannelResponse resp)
	{
		if (onTimeout != null)
		{
			if (resp.topic == "v1_0:social_user:channel")
			{
				onTimeout(resp);
			}
		}
	}
}
