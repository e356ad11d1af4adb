/*
 * Claims the level-up reward over the bonus channel. Unlike the other claim APIs it takes no event
 * from the caller: it builds the claim event itself with BonusChannel.claimLevelUpClaim and waits
 * for 'user_level_up_claim:reply'.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Threading;

public class LevelUpClaimApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public LevelUpClaimApi()
  {
  }

  public void sendLevelUpClaimEvent(System.Action<ChannelResponse> onSuccess,
  System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Held in fields, so a later call replaces the callbacks of an earlier one.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLevelUpClaim = BonusChannel.claimLevelUpClaim();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, bonusChannelLevelUpClaim, bonusChannelLeave);
    request.execute("user_level_up_claim:reply", onLevelUpClaimReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onLevelUpClaimReply(ChannelResponse channelResponse)
  {
    Debug.Log("Got Level Up Claim Reply");
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Logged as an error before the topic check, so errors from other topics still appear in the
    // log.
    Debug.LogError("Level Up Claim Error :" + resp.data.ToString());
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    // Timeouts are logged at normal level, not as errors.
    Debug.Log("Level Up Claim Timeout :" + resp.data.ToString());
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
