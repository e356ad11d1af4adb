/*
 * Sends one daily bonus claim over the bonus channel and hands the outcome to callbacks supplied
 * by the caller. The request is built from an open event, the claim event and a leave event, and
 * it waits for the 'daily_bonus_claim:reply' event.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class DailyBonusClaimApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public DailyBonusClaimApi()
  {
  }

  public void sendDailyBonusClaimEvent(ClientChannelEvent dailyBonusClaimEvent, System.Action<ChannelResponse> onSuccess,
      System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Callbacks are kept in fields, so a second send on the same instance replaces the first one's
    // handlers.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, dailyBonusClaimEvent, bonusChannelLeave);
    request.execute("daily_bonus_claim:reply", onDailyBonusClaimReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onDailyBonusClaimReply(ChannelResponse channelResponse)
  {
    Debug.Log("Got Daily Bonus Claim Reply");
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Errors whose topic is not the bonus channel are dropped.
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
