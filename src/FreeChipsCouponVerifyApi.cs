/*
 * Asks the server whether an offer code is eligible. The event is sent between bonus channel open
 * and leave events, and the 'offer_code:is_eligible:reply' reply is passed to the success callback
 * as received.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class FreeChipsCouponVerifyApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public FreeChipsCouponVerifyApi()
  {
  }

  public void sendFreeChipsBonusCouponToVerify(ClientChannelEvent freeChipsCouponCodeEvent, System.Action<ChannelResponse> onSuccess,
      System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Callbacks live in fields, so a later call on the same instance overrides earlier ones.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, freeChipsCouponCodeEvent, bonusChannelLeave);
    request.execute("offer_code:is_eligible:reply", onCouponCodeEventReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onCouponCodeEventReply(ChannelResponse channelResponse)
  {
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Error and timeout are forwarded only when the reply topic is the bonus channel.
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
