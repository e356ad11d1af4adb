/*
 * Claims the golds for a user level over the bonus channel. The claim event is sent between open
 * and leave events, and the 'user_level_gold_claim:reply' reply goes to the success callback.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class LevelGoldsClaimApi
{
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public LevelGoldsClaimApi()
  {
  }

  public void sendLevelGoldsClaimEvent(ClientChannelEvent levelGoldsClaimEvent,
  System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Callbacks are held in fields, so a later call on this instance replaces earlier ones.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, levelGoldsClaimEvent, bonusChannelLeave);
    request.execute("user_level_gold_claim:reply", onLevelUpClaimGoldsReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onLevelUpClaimGoldsReply(ChannelResponse channelResponse)
  {
    Debug.Log("Got Level Up Claim Purhcase Reply");
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Every error is logged with its data, even one whose topic keeps it from reaching the caller.
    Debug.LogError("Level Up Claim Gold Error :" + resp.data.ToString());
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    // Timeouts are likewise logged as errors before the topic filter.
    Debug.LogError("Level Up Claim Gold Timeout :" + resp.data.ToString());
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
