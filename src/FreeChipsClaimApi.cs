/*
 * Redeems an offer code over the bonus channel. The claim event is sent between open and leave
 * events, and the 'redeem:offer_code:reply' event goes to the success callback unchanged.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class FreeChipsClaimApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public FreeChipsClaimApi()
  {
  }

  public void redeeemFreeChipsToClaim(ClientChannelEvent freeChipsClaimEvent, System.Action<ChannelResponse> onSuccess,
      System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Callbacks live in fields, so a later call on the same instance overrides earlier ones.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, freeChipsClaimEvent, bonusChannelLeave);
    request.execute("redeem:offer_code:reply", onFreeChipsEventReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onFreeChipsEventReply(ChannelResponse channelResponse)
  {
    JObject data = channelResponse.data;
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Failures reported under any topic other than the bonus channel are silently dropped.
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
