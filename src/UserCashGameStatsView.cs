using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View for CashGame stats.
/// </summary>
public class UserCashGameStatsView : MonoBehaviour {

	/// <summary>
	/// Render the total won hands value.
	/// </summary>
	public Text handsWonText;

	/// <summary>
	/// Text for rendering the largest pot value won.
	/// </summary>
	public Text biggestPotWonTex;

	/// <summary>
	/// Image displaying best hands cards for CashGame.
	/// </summary>
	public List<Image> bestHandCardImages;

	/// <summary>
	/// The default card sprite for CashGame stats.
	/// </summary>
	public Sprite defaultCardSprite;

	/// <summary>
	/// Text diaplying the hand type.
	/// </summary>
	public Text besthandsCardTypeText;
	public CanvasGroup canvasGroup;

	private UserStatsDelegate userStatsDelegate;

	void OnEnable()
	{
		userStatsDelegate = new UserStatsDelegate (renderCashGamesStatsInfo);
		PubSub.Subscribe (PubSubSubscriptionsType.USER_STATS, userStatsDelegate);
	}

	void OnDisable()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.USER_STATS, userStatsDelegate);
	}

	/// <summary>
	/// Renders the CashGame stats info like number of hand won , greates pot won, and best hands.
	/// </summary>
	/// <param name="userStatsModel">User stats model.</param>
	public void renderCashGamesStatsInfo(UserStatsModel userStatsModel)
	{
		if (userStatsModel == null) {			
			return;
		}

		//Render the text for rendering the total won hands.
		if (userStatsModel.userWins.totalWins.HasValue) {
			// userWins and userBestHand are read without null checks, so a stats model missing
			// either throws here.
			RenderTextView (handsWonText, userStatsModel.userWins.totalWins.Value.ToString());
		} else {
			RenderTextView (handsWonText, "NA");
		}

		//Render the value for biggest winning pot.
		if (userStatsModel.userWins.bestWin.HasValue) {
			RenderTextView (biggestPotWonTex, NumberWithAlphabet.Format(userStatsModel.userWins.bestWin.Value));
		} else {
			RenderTextView (biggestPotWonTex, "NA");
		}

		//Rendering the cards out of the user's winning best hand.
		try {
			// Any failure to look up the type name, including an unknown key, shows "NA" instead.
			string  ct = CardsType.type[userStatsModel.userBestHand.cardsType];
			RenderTextView (besthandsCardTypeText,ct);
		} catch {
			RenderTextView (besthandsCardTypeText,"NA");
		}
		RenderBestHandsCards (bestHandCardImages, userStatsModel.userBestHand.bestCards);
	}


	/// <summary>
	/// method for rendering the best cards out of the user's winning hand.
	/// </summary>
	/// <param name="images">Images.</param>
	/// <param name="bestCards">Best cards.</param>
	private void RenderBestHandsCards(List<Image> images, List<string> bestCards)
	{
		//Render the cards out of the won hands.
		if (bestCards != null && bestCards.Count > 0) {
			// Loops over the image slots, not the cards; slots beyond the end of a shorter list show
			// the default card.
			for (int counter = 0; counter < images.Count; counter++) {
				try {
					RenderImageView (images[counter], counter < bestCards.Count ? CardPoolManager.GetCard (bestCards [counter]) : defaultCardSprite);
				} catch (NullImageViewException) {
					RenderImageView (images[counter], defaultCardSprite);
				}
			}
		} else {
			// No best cards means every slot shows the default card back.
			for (int counter = 0; counter < images.Count; counter++) {
				RenderImageView (images[counter], defaultCardSprite);
			}
		}
	}

	/// <summary>
	/// method for final rendering the image view.
	/// </summary>
	/// <param name="image">Image.</param>
	/// <param name="sprite">Sprite.</param>
	/// <param name="disable">If set to <c>true</c> disable.</param>
	private void RenderImageView(Image image, Sprite sprite, bool disable = false)
	{
		try
		{
			// A null image is skipped silently so one missing slot does not stop the others.
			ImageView.Render(image, sprite, null, disable);
		}
		catch (NullImageViewException)
		{
		}
	}

	/// <summary>
	/// method for final rendering the text value.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="message">Message.</param>
	private void RenderTextView(Text text, string message)
	{
		try
		{
			TextView.Render(text, message);
		}
		catch(NullTextLabelException)
		{
			//Do nothing.
		}
	}
		
}
