/*
 * Claims the welcome bonus over the bonus channel. The caller's claim event is sent between open
 * and leave events, and the 'welcome_bonus_claim:reply' reply goes to the success callback.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class WelcomeBonusClaimApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public WelcomeBonusClaimApi()
  {
  }

  public void sendWelcomeBonusClaimEvent(ClientChannelEvent welcomeBonusClaimEvent, System.Action<ChannelResponse> onSuccess,
      System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Callbacks are held in fields, so a later call on this instance replaces earlier ones.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, welcomeBonusClaimEvent, bonusChannelLeave);
    request.execute("welcome_bonus_claim:reply", onWelcomeBonusClaimReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onWelcomeBonusClaimReply(ChannelResponse channelResponse)
  {
    Debug.Log("Got Welcome Bonus Claim Reply");
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Errors are logged before the topic check, so ones from other topics show in the log but
    // never reach the caller.
    Debug.LogError("Welcome Bonus Claim Error :" + resp.data.ToString());
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    // Timeouts log at normal level rather than as errors.
    Debug.Log("Welcome Bonus Claim Timeout :" + resp.data.ToString());
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
