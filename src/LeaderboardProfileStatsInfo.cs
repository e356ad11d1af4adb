using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard profile stats info.
/// </summary>
public class LeaderboardProfileStatsInfo : MonoBehaviour {

    /// <summary>
    /// The besthands card type text.
    /// </summary>
    public Text besthandsCardTypeText;

    /// <summary>
    /// The best hand card images.
    /// </summary>
    public List<Image> bestHandCardImages;

    /// <summary>
    /// The default card sprite.
    /// </summary>
    public Sprite defaultCardSprite;

    /// <summary>
    /// The total wins text.
    /// </summary>
    public Text totalWinsText;

    /// <summary>
    /// The biggest win text.
    /// </summary>
    public Text biggestWinText;

    /// <summary>
    /// The canvas group.
    /// </summary>
    public CanvasGroup canvasGroup;


    /// <summary>
    /// Renders the cash games stats info.
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void renderCahsGamesStatsInfo(GameplayProfile profile)
    {
        try
        {
            // Any failure, such as an out-of-range or unknown key, falls back to "NA" instead of
            // interrupting the rest of the render.
            string bestCardsTypeStr = CardsType.type[profile.bestCardsType];
            RenderTextView(besthandsCardTypeText, bestCardsTypeStr);
        }
        catch
        {
            RenderTextView(besthandsCardTypeText, "NA");
        }

        // The cards are rendered before the win texts so a failure in the texts cannot leave stale
        // card images.
        RenderBestHandsCards(bestHandCardImages, profile.bestCards);

        if (profile.totalWins != null)
        {
            RenderTextView(totalWinsText, profile.totalWins.ToString());
        }
        else
        {
            RenderTextView(totalWinsText, "NA");
        }

        if (profile.biggestWinAmount != null)
        {
            // The "$" prefix is added here; NumberWithAlphabet.Format supplies only the number.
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
            // Same fallback as the cash-game view, but read from the tournament fields.
            string bestCardsTypeStr = CardsType.type[profile.tournamentBestCardsType];
            RenderTextView(besthandsCardTypeText, bestCardsTypeStr);
        }
        catch
        {
            RenderTextView(besthandsCardTypeText, "NA");
        }

        RenderBestHandsCards(bestHandCardImages, profile.tournamentBestHand);

        if (profile.tournamentsWon != null)
        {
            RenderTextView(totalWinsText, profile.tournamentsWon.ToString());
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
    /// <param name="images">Images.</param>
    /// <param name="bestCards">Best cards.</param>
    void RenderBestHandsCards(List<Image> images, List<string> bestCards)
    {
        // Iterates over the image slots, not over the cards, so slots beyond a shorter bestCards
        // list show the default card sprite.
        if (bestCards != null && bestCards.Count > 0)
        {
            for (int i = 0; i < images.Count; i++)
            {
                try
                {
                    RenderImageView(images[i], i < bestCards.Count ? CardPoolManager.GetCard(bestCards[i]) : defaultCardSprite, false);
                }
                catch (NullImageViewException)
                {
                    RenderImageView(images[i], defaultCardSprite, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < images.Count; i++)
            {
                RenderImageView(images[i], defaultCardSprite, false);
            }
        }
    }

    /// <summary>
    /// Renders the image view.
    /// </summary>
    /// <param name="image">Image.</param>
    /// <param name="sprite">Sprite.</param>
    /// <param name="disable">If set to <c>true</c> disable.</param>
    void RenderImageView(Image image,Sprite sprite,bool disable)
    {
        try
        {
            // A null default is passed, unlike the other views, so no fallback sprite is applied
            // here when sprite is null.
            ImageView.Render(image, sprite, null, disable);
        }
        catch (NullImageViewException)
        {}
    }

    /// <summary>
    /// Renders the text view.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="message">Message.</param>
    void RenderTextView(Text text,string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {}
    }
}
