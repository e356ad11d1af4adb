/*
 * Shows a popup announcing redeemed chips and/or golds for three seconds. enable picks the
 * message, glow colour and visible icons from the model's amounts, renders the text and schedules
 * disable. disable hides the panel, asks BranchIO for the referred-user credit amount, and cancels
 * any pending scheduled disable so an early close doesn't let the timer fire again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CongratsRedeemPanelView : MonoBehaviour {

	public GameObject chipsView,goldsView;
	public Color goldsBg,chipsBg,ChipsAndGoldsBg;
	public Text claimBonusText;
	public Image glowImage;

	public void enable(RedeemBonusModel redeemBonusModel) {
		Debug.Log ("Enabling congrats popup");
		gameObject.SetActive (true);

		string displayMsg;

		// In the chips-only branch the chips part is true whenever chips is not null, so that branch
		// really depends on golds and on chips being null.
		if((redeemBonusModel.chips != null && redeemBonusModel.chips > 0) && redeemBonusModel.golds != null && redeemBonusModel.golds > 0)
		{
			displayMsg = "You have received "+ "<color=yellow><size=40>  " + redeemBonusModel.chips + "</size></color>" +"   chips + "+ "<color=yellow><size=40>" + redeemBonusModel.golds + "</size></color>" +"   golds";
			glowImage.color = ChipsAndGoldsBg;
			chipsView.SetActive(true);
			goldsView.SetActive(true);
		}
		else if((redeemBonusModel.chips != null || redeemBonusModel.chips > 0) && (redeemBonusModel.golds == null || redeemBonusModel.golds == 0))
		{
			displayMsg = "You have received "+ "<color=yellow><size=40>  " + redeemBonusModel.chips + "</size></color>" +"   chips";
			glowImage.color = chipsBg;
			chipsView.SetActive(true);
			goldsView.SetActive(false);
		}
		else if((redeemBonusModel.chips == null || redeemBonusModel.chips == 0) && (redeemBonusModel.golds != null || redeemBonusModel.golds > 0))
		{
			displayMsg = "You have received "+ "<color=yellow><size=40>  " + redeemBonusModel.golds + "</size></color>" +"   golds";
			glowImage.color = goldsBg;
			chipsView.SetActive(false);
			goldsView.SetActive(true);
		}
		else 
		{
			// Reached when neither amount qualifies; the glow colour keeps whatever an earlier
			// call set.
			displayMsg = string.Empty;
			chipsView.SetActive (false);
			goldsView.SetActive (false);
		}
		RenderTextView (claimBonusText, displayMsg);
		Invoke ("disable" , 3f);
	}
	/// <summary>
	/// Catches NullTextLabelException from TextView.Render, so that failure doesn't stop enable
	/// from scheduling the close.
	/// </summary>
	void RenderTextView(Text text,string message) {
		try {
			TextView.Render (text,message);
		}
		catch (NullTextLabelException) {

		}
	}
	public void disable() {
		gameObject.SetActive (false);
		new BranchIO().GetReferredUserCreditAmount();
		CancelInvoke ("disable");
	}
}
