/*
 * Keeps a running sum of chips won and shows it formatted, or "0" when the sum is not positive.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineTotalWinningsView : MonoBehaviour
{
  public Text totalWinningsValueText;
  private long totalWinningChips;

  void OnEnable()
  {
    // Adding 0 only redraws, so the sum carries over when the view is disabled and enabled again.
    updateTotalWinningChips(0);
  }

  public void updateTotalWinningChips(long value)
  {
    totalWinningChips += value;
    renderTotalWinnings(totalWinningChips);
  }

  private void renderTotalWinnings(long value)
  {
    if (value > 0)
    {
      RenderTextView(totalWinningsValueText, NumberWithAlphabet.Format(value));
    }
    else
    {
      RenderTextView(totalWinningsValueText, "0");
    }
  }

  private void RenderTextView(Text text, string message)
  {
    // A missing label is ignored.
    try
    {
      TextView.Render(text, message);
    }
    catch (NullTextLabelException exception)
    {
    }
  }
}
