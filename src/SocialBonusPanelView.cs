/*
 * Activates the social bonus panel, writes the offered free chips and golds into one label, and
 * wires the login button to play a click sound and start the Facebook login. The chip count goes
 * through NumberWithComma, while the gold count is appended as a plain number. When neither amount
 * is set, the label gets null.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialBonusPanelView : MonoBehaviour {

	public Text chipsCountText;
	public Button socialLoginButton;

	public void enable (MABonusModel maBonusModel)
	{
		this.gameObject.SetActive(true);
        if (maBonusModel.freeChips.HasValue && maBonusModel.freeGolds.HasValue)
        {
            // Both set gives the formatted chips, " chips & ", the golds and " golds" in one
            // string.
            string text = NumberWithComma.Format(maBonusModel.freeChips.Value) + " chips" + " & " + maBonusModel.freeGolds.Value + " golds";
            RenderTextView(chipsCountText, text);
        }
        else if (maBonusModel.freeChips.HasValue && !maBonusModel.freeGolds.HasValue){
            string chipsText = NumberWithComma.Format(maBonusModel.freeChips.Value) + " chips";
            RenderTextView(chipsCountText, chipsText);
        }
        else if (!maBonusModel.freeChips.HasValue && maBonusModel.freeGolds.HasValue)
        {
            string goldsText = maBonusModel.freeGolds.Value + " golds";
            RenderTextView(chipsCountText, goldsText);
        }
        else
        {
            RenderTextView(chipsCountText, null);
        }
        // Existing listeners are removed first, so repeated enable calls don't stack several login
        // handlers on the button.
        socialLoginButton.onClick.RemoveAllListeners();
		socialLoginButton.onClick.AddListener(delegate {
			onSocialLoginClicked();
		});
	}

	public void disable ()
	{
		this.gameObject.SetActive (false);
	}

	public void onSocialLoginClicked ()
	{
        EffectsUpdates.BroadcastButtonClickSound();
		FacebookController.instance.login();
	}

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);

        }
        catch (NullTextLabelException)
        {
        }
    }
}
