/*
 * Sends slot messages to three child views. The error and dynamic message views are kept
 * exclusive: showing either one hides the other first.
 */
using UnityEngine;

public class SlotMachineMessageView : MonoBehaviour
{
  public SlotMachineErrorMessagesView errorMessagesView;
  public SlotMachineDynamicMessageView dynamicMessageView;
  public SlotMachineTotalWinningsView totalWinningsView;

  public void onShowErrorMessage(SlotMachineErrorMessagesView.ErrorMessageType errorType)
  {
    dynamicMessageView.onHideMessageView();
    errorMessagesView.onShowErrorMessages(errorType);
  }

  public void onShowDynamicMessage(SlotMachineDynamicMessageView.SlotMachineMessageType slotMachineMessageType, long value)
  {
    errorMessagesView.onHideErrorMessages();
    dynamicMessageView.onShowMessageView(slotMachineMessageType, value);
  }

  /// <summary>
  /// The value is an increment; the totals view adds it to its running sum.
  /// </summary>
  public void onRenderTotalWinnings(long value)
  {
    totalWinningsView.updateTotalWinningChips(value);
  }
}
