/*
 * Fills the profile header: the alias passed through TruncateLongString.Format with a limit of 13,
 * the profile picture, the level with its star, the global and country ranks, and the country
 * flag. When a URL is present the picture is downloaded through a coroutine, with the image hidden
 * until the load callback shows and sets it. Without a URL the default picture is used. Missing
 * ranks show "NA", and the flag falls back to a default sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayUserProfileInfo : MonoBehaviour
{
    public Text aliasNameText;
    public Image profilePicImage;
    public Sprite defaultProfilePicSprite;
    public Text levelValueText;
    public Text globalRankText;
    public Text regionalRankText;
    public Image regionalFlagImage;
    public Sprite defaultCountryFlagSprite;
    public GameObject levelStarObject;

	/// <summary>
	/// Renders the user profile info.
	/// </summary>
    public void renderUserProfileInfo(GameplayProfile profile)
    {
        RenderTextView(aliasNameText, TruncateLongString.Format(profile.alias, 13));
        if (!string.IsNullOrEmpty(profile.profilePicUrl))
        {
            // The image is disabled here and re-enabled only by onLoadComplete, so the previous
            // picture is not shown while the new one loads.
            profilePicImage.enabled = false;
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(url: profile.profilePicUrl, onLoadComplete: onLoadComplete));
        }
        else
        {
            RenderImageView(image: profilePicImage, sprite: defaultProfilePicSprite, disable: false);
        }
        if (profile.level != null)
        {
            RenderTextView(levelValueText, profile.level.Value.ToString());
            levelStarObject.SetActive(true);
        }
        else
        {
            // A missing level clears the label and hides the star, unlike the ranks, which show
            // "NA".
            RenderTextView(levelValueText, null);
            levelStarObject.SetActive(false);
        }
        if (profile.userLeaderboardRanks.global_rank != null)
        {
            RenderTextView(globalRankText, profile.userLeaderboardRanks.global_rank.Value.ToString());
        }
        else
        {
            RenderTextView(globalRankText, "NA");
        }
        if (profile.userLeaderboardRanks.country_rank != null)
        {
            RenderTextView(regionalRankText, profile.userLeaderboardRanks.country_rank.Value.ToString());
        }
        else
        {
            RenderTextView(regionalRankText, "NA");
        }
        // An empty or missing country code, or a code with no sprite from CountryFlagsDownloader,
        // gives the default flag.
        setCountryFlag(image: regionalFlagImage, ctryCode: profile.userLeaderboardRanks.country_code);
    }
    

    /// <summary>
    /// Ons the load complete.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    private void onLoadComplete(Sprite sprite)
    {
        // Re-enables the image hidden at download start before setting the downloaded sprite.
        profilePicImage.enabled = true;
        RenderImageView(image: profilePicImage, sprite: sprite, disable: false);
    }
    /// <summary>
    /// Sets the country flag.
    /// </summary>
    /// <param name="image">Image.</param>
    /// <param name="ctryCode">ctry code.</param>
    private void setCountryFlag(Image image, string ctryCode)
    {
        // Only NullImageViewException is caught here. The flag sprite is set directly on the
        // image, not through ImageView.Render.
        try
        {
            if (!string.IsNullOrEmpty(ctryCode))
            {
                Sprite flagSprite = CountryFlagsDownloader.instance.getCountrySprite(ctryCode);
                if (flagSprite != null)
                {
                    image.sprite = flagSprite;
                }
                else
                {
                    image.sprite = defaultCountryFlagSprite;
                }
            }
            else
            {
                image.sprite = defaultCountryFlagSprite;
            }

        }
        catch (NullImageViewException) { }
    }


    /// <summary>
    /// try rendering image view
    /// </summary>
    private void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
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
