/*
 * Fills one stats panel from a profile, using either its cash-game fields or its tournament
 * fields: the best-hand type name, the best-hand card images, total wins and the biggest win in
 * dollars. Both render methods write the same labels and images, so one instance shows one mode at
 * a time. Missing numbers show "NA", and the image and text wrappers swallow their null-view
 * exceptions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameplayProfileStatsInfo : MonoBehaviour
{
    public Text besthandsCardTypeText;
    public List<Image> bestHandCardImages;
    public Sprite defaultCardSprite;
    public Text totalWinsText;
    public Text biggestWinText;
    public CanvasGroup canvasGroup;


    /// <summary>
    /// Renders the cash games stats info.
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void renderCahsGamesStatsInfo(GameplayProfile profile)
    {
        try
        {
            // The card type name is looked up in CardsType.type by the profile's value. Any
            // exception from the lookup or the render shows "NA" instead.
            string cardTypeString = CardsType.type[profile.bestCardsType];
            RenderTextView(besthandsCardTypeText, cardTypeString);
        }
        catch
        {
            RenderTextView(besthandsCardTypeText, "NA");
        }
        RenderBestHandsCards(bestHandCardImages, profile.bestCards);
        if (profile.totalWins != null)
        {
            RenderTextView(totalWinsText, profile.totalWins.Value.ToString());
        }
        else
        {
            RenderTextView(totalWinsText, "NA");
        }
        if (profile.biggestWinAmount != null)
        {
            RenderTextView(biggestWinText, "$" + NumberWithAlphabet.Format(profile.biggestWinAmount.Value));
        }
        else
        {
            RenderTextView(biggestWinText, "NA");
        }
    }

	/// <summary>
	/// Renders the tournament stats info.
	/// </summary>
	/// <param name="profile">Profile.</param>
	public void renderTournamentStatsInfo(GameplayProfile profile)
	{
		try
		{
			string cardTypeString = CardsType.type[profile.tournamentBestCardsType];
			RenderTextView(besthandsCardTypeText, cardTypeString);
		}
		catch
		{
			RenderTextView(besthandsCardTypeText, "NA");
		}
		// Tournament mode reads tournamentBestHand, tournamentsWon and tournamentBestWin in place
		// of the cash fields.
		RenderBestHandsCards(bestHandCardImages, profile.tournamentBestHand);
		if (profile.tournamentsWon != null)
		{
			RenderTextView(totalWinsText, profile.tournamentsWon.Value.ToString());
		}
		else
		{
			RenderTextView(totalWinsText, "NA");
		}
		if (profile.tournamentBestWin != null)
		{
			RenderTextView(biggestWinText, "$" + NumberWithAlphabet.Format(profile.tournamentBestWin.Value));
		}
		else
		{
			RenderTextView(biggestWinText, "NA");
		}
	}


    /// <summary>
    /// Renders the best hands cards.
    /// </summary>
    /// <param name="bestCards">Best cards.</param>
    private void RenderBestHandsCards(List<Image> images, List<string> bestCards)
    {
        // A null or empty card list resets every image slot to the default card sprite.
        if (bestCards != null && bestCards.Count > 0)
        {
            // Loops over image slots, not cards; slots beyond the end of a shorter list
            // show the default card.
            for (int i = 0; i < images.Count; i++)
            {
                try
                {
                    // If rendering a card throws NullImageViewException, the slot is retried with
                    // the default sprite. Other exceptions from CardPoolManager.GetCard are not
                    // caught here.
                    RenderImageView(image: images[i], sprite: i < bestCards.Count ? CardPoolManager.GetCard(bestCards[i]) : defaultCardSprite, disable: false);
                }
                catch (NullImageViewException)
                {
                    RenderImageView(image: images[i], sprite: defaultCardSprite, disable: false);
                }
            }
        }
        else
        {
            for (int i = 0; i < images.Count; i++)
            {
                RenderImageView(image: images[i], sprite: defaultCardSprite, disable: false);
            }
        }

    }

    /// <summary>
    /// try rendering image view
    /// </summary>
    private void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            // Any NullImageViewException from ImageView.Render is dropped, so a missing image
            // leaves that slot unchanged.
            ImageView.Render(image: image, sprite: sprite, disable: disable);
        }
        catch (NullImageViewException) { }
    }

    /// <summary>
    /// try rendering text view
    /// </summary>
    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text: text, message: message);
        }
        catch (NullTextLabelException) { }
    }
}
