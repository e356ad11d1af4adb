/*
 * Claims the slot machine bonus over the bonus channel. The claim is sent between open and leave
 * events, and the 'slot_machine_claim_v1_3:reply' reply is passed to the success callback.
 */
using UnityEngine;

public class SlotBonusClaimApi {
  System.Action<ChannelResponse> onSuccess;
  System.Action<ChannelResponse> onError;
  System.Action<ChannelResponse> onTimeout;

  public SlotBonusClaimApi()
  {
  }

  public void sendSlotBonusClaimEvent(ClientChannelEvent slotBonusClaimEvent, System.Action<ChannelResponse> onSuccess,
      System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
  {
    // Callbacks are held in fields, so a later call on this instance replaces earlier ones.
    this.onSuccess = onSuccess;
    this.onError = onError;
    this.onTimeout = onTimeout;
    var bonusChannelOpen = BonusChannel.open();
    var bonusChannelLeave = BonusChannel.leave();
    var request = new ChannelRequestHandler(bonusChannelOpen, slotBonusClaimEvent, bonusChannelLeave);
    request.execute("slot_machine_claim_v1_3:reply", onSlotBonusClaimReply, onChannelOpenError, onChannelOpenTimeout);
  }

  public void onSlotBonusClaimReply(ChannelResponse channelResponse)
  {
    Debug.Log("Got Slot Bonus Claim Reply");
    if (onSuccess != null)
      onSuccess(channelResponse);
  }

  public void onChannelOpenError(ChannelResponse resp)
  {
    // Only bonus channel errors and timeouts reach the caller; others are dropped.
    if (onError != null && resp.topic == "v2_0:bonus:channel")
      onError(resp);
  }

  public void onChannelOpenTimeout(ChannelResponse resp)
  {
    if (onTimeout != null && resp.topic == "v2_0:bonus:channel")
      onTimeout(resp);
  }
}
