/*
 * Sends a fortune wheel claim over the bonus channel, wrapped between open and leave events. The
 * 'fortune_wheel_v1_3_claim:reply' result goes to the caller's success callback.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class FortuneWheelClaimApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public FortuneWheelClaimApi()
  {
  }

  public void sendFortuneWheelClaimEvent(ClientChannelEvent fortuneWheelClaimEvent, System.Action<ChannelResponse> onSuccess,
      System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Stored per instance, so overlapping sends on one object share the latest callbacks.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, fortuneWheelClaimEvent, bonusChannelLeave);
    request.execute("fortune_wheel_v1_3_claim:reply", onFortuneWheelClaimReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onFortuneWheelClaimReply(ChannelResponse channelResponse)
  {
    Debug.Log("Got Fortune Wheel Claim Reply");
    // Success is forwarded whatever the reply's topic or content.
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Error and timeout callbacks fire only for the bonus channel topic; other topics are ignored.
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
