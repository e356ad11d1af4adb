/*
 * Fills one row of a tournament results list from a TournamentOverPlayerModel. renderUserRanks
 * activates the row, writes the alias and level, picks a medal sprite or a numeric label for the
 * rank, starts the profile picture load and shows the chip and gold winnings. Text and image
 * writes go through RenderTextView and RenderImageView, which swallow the null-view exceptions so
 * one missing Inspector reference does not abort the rest of the row. The profile picture arrives
 * later through a coroutine callback into onDownloadComplete, or at once with null when no URL is
 * given. Disable hides the row again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TournamentWinnersView : MonoBehaviour
{
    public Text aliasName;
    public Text userLevel;
    public Text userRank;
    public Image userRankImage;
    public Image goldenLeafImage;
    public Sprite firstRankImage;
    public Sprite secondRankImage;
    public Sprite thirdRankImage;
    public Image profilePicImage;
    public Text winningAmountChips;
    public Text winningAmountGolds;
    public Sprite defaultSprite;
    public GameObject virtualChipsArea, virtualGoldsArea;

    public TournamentWinnersView()
    {

    }

    public void renderUserRanks(TournamentOverPlayerModel tournamentOverPlayerModel)
    {
        // Activation comes first so that the later StartCoroutine call can run, because Unity will
        // not start a coroutine on an inactive GameObject.
        gameObject.SetActive(true);
        RenderTextView(aliasName, TruncateLongString.Format(tournamentOverPlayerModel.userAlias, 7));
        RenderTextView(userLevel, tournamentOverPlayerModel.userLevel.ToString());

        if (tournamentOverPlayerModel.rank == 1)
        {
            goldenLeafImage.gameObject.SetActive(true);
        }
        else
        {
            goldenLeafImage.gameObject.SetActive(false);
        }

        // Ranks 1 to 3 show a sprite and hide the text. Any other value, including 0 or a
        // negative, takes the text path; for example, rank 12 renders "12.".
        if (tournamentOverPlayerModel.rank == 1)
        {
            userRank.gameObject.SetActive(false);
            userRankImage.gameObject.SetActive(true);
            userRankImage.sprite = firstRankImage;
        }
        else if (tournamentOverPlayerModel.rank == 2)
        {
            userRank.gameObject.SetActive(false);
            userRankImage.gameObject.SetActive(true);
            userRankImage.sprite = secondRankImage;
        }
        else if (tournamentOverPlayerModel.rank == 3)
        {
            userRank.gameObject.SetActive(false);
            userRankImage.gameObject.SetActive(true);
            userRankImage.sprite = thirdRankImage;
        }
        else
        {
            userRank.gameObject.SetActive(true);
            userRankImage.gameObject.SetActive(false);
            RenderTextView(userRank, tournamentOverPlayerModel.rank.ToString() + ".");
        }

        downloadAndUpdateProfilePic(tournamentOverPlayerModel.profilePicUrl);

        // A null winningChips leaves virtualChipsArea and its text as an earlier call on this row
        // set them. Zero or a negative value hides the area and passes null text.
        if (tournamentOverPlayerModel.winningChips.HasValue)
        {
            if (tournamentOverPlayerModel.winningChips.Value > 0)
            {
                virtualChipsArea.SetActive(true);
                RenderTextView(winningAmountChips, NumberWithComma.Format(tournamentOverPlayerModel.winningChips.Value));
            }
            else
            {
                virtualChipsArea.SetActive(false);
                RenderTextView(winningAmountChips, null);
            }
        }

        if (tournamentOverPlayerModel.winningGolds.HasValue)
        {
            if (tournamentOverPlayerModel.winningGolds.Value > 0)
            {
                virtualGoldsArea.SetActive(true);
                // Golds are written with plain ToString, whereas chips go through
                // NumberWithComma.Format.
                RenderTextView(winningAmountGolds, tournamentOverPlayerModel.winningGolds.Value.ToString());
            }
            else
            {
                virtualGoldsArea.SetActive(false);
                RenderTextView(winningAmountGolds, null);
            }
        }
    }

    /// <summary>
    /// The caught exception is discarded so rendering continues with the next field.
    /// </summary>
    private void RenderTextView(Text text, String message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    private void downloadAndUpdateProfilePic(String profilePictureURL)
    {
        // A null or empty URL skips the download and renders a null sprite at once, so
        // ImageView.Render receives null alongside defaultSprite.
        if (string.IsNullOrEmpty(profilePictureURL))
        {
            onDownloadComplete(null);
            return;
        }

        // The delegate runs when the downloader coroutine delivers its sprite. If the row is
        // deactivated first, Unity stops the coroutine and onDownloadComplete is not called.
        StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profilePictureURL,
            delegate (Sprite sprite)
            {
                onDownloadComplete(sprite);
            } ));

    }

    private void onDownloadComplete(Sprite sprite)
    {
        // False is passed for disable on both the no-URL path and the downloaded path.
        RenderImageView(profilePicImage, sprite, false);
    }

    private void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            ImageView.Render(image, sprite, defaultSprite, disable);
        }
        catch (NullImageViewException)
        {
        }
    }
}
