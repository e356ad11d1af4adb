using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard user profile info.
/// </summary>
public class LeaderboardUserProfileInfo : MonoBehaviour {

    /// <summary>
    /// The alias name text.
    /// </summary>
    public Text aliasNameText;

    /// <summary>
    /// The profile pic image.
    /// </summary>
    public Image profilePicImage;

    /// <summary>
    /// The default profile pic sprite.
    /// </summary>
    public Sprite defaultProfilePicSprite;

    /// <summary>
    /// The level value text.
    /// </summary>
    public Text levelValueText;

    /// <summary>
    /// The global rank text.
    /// </summary>
    public Text globalRankText;

    /// <summary>
    /// The regional rank text.
    /// </summary>
    public Text regionalRankText;

    /// <summary>
    /// The regional flag image.
    /// </summary>
    public Image regionalFlagImage;

    /// <summary>
    /// The default country flag sprite.
    /// </summary>
    public Sprite defaultCountryFlagSprite;

    /// <summary>
    /// The level star object.
    /// </summary>
    public GameObject levelStarObject;
    

    /// <summary>
    /// Renders the user profile info.
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void renderUserProfileInfo(GameplayProfile profile)
    {
        RenderTextView(aliasNameText, TruncateLongString.Format(profile.alias, 10));

        if (!string.IsNullOrEmpty(profile.profilePicUrl))
        {
            // The old picture is hidden while the download runs, so a previous player's photo is
            // not shown under the new name.
            profilePicImage.enabled = false;
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profile.profilePicUrl, onLoadComplete));
        }
        else
        {
            RenderImageView(profilePicImage, defaultProfilePicSprite, false);
        }

        if (profile.level != null)
        {
            // level is printed with ToString on the nullable, unlike the share panel, which uses
            // .Value.
            RenderTextView(levelValueText, profile.level.ToString());
            levelStarObject.SetActive(true);
        }
        else
        {
            RenderTextView(levelValueText, null);
            levelStarObject.SetActive(false);
        }

        // userLeaderboardRanks is not null-checked; a profile without it throws here, after the
        // alias, picture and level have already been rendered.
        if (profile.userLeaderboardRanks.global_rank != null)
        {
            RenderTextView(globalRankText, profile.userLeaderboardRanks.global_rank.ToString());
        }
        else
        {
            RenderTextView(globalRankText, "NA");
        }

        if (profile.userLeaderboardRanks.country_rank != null)
        {
            RenderTextView(regionalRankText, profile.userLeaderboardRanks.country_rank.ToString());
        }
        else
        {
            RenderTextView(regionalRankText, "NA");
        }

        setCountryFlag(regionalFlagImage, profile.userLeaderboardRanks.country_code);
    }

    /// <summary>
    /// Ons the load complete.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    void onLoadComplete(Sprite sprite)
    {   
        // Re-enabled even when the download returned null; RenderImageView then uses the default
        // sprite.
        profilePicImage.enabled = true;
        RenderImageView(profilePicImage, sprite, false);
    }

    /// <summary>
    /// Sets the country flag.
    /// </summary>
    /// <param name="image">Image.</param>
    /// <param name="ctryCode">Ctry code.</param>
    void setCountryFlag(Image image, string ctryCode)
    {
        try
        {
            if (!string.IsNullOrEmpty(ctryCode))
            {
                Sprite countrySprite = CountryFlagsDownloader.instance.getCountrySprite(ctryCode);

                if (countrySprite != null)
                {
                    image.sprite = countrySprite;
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
        catch (NullImageViewException)
        {
        }
    }

    /// <summary>
    /// Renders the image view.
    /// </summary>
    /// <param name="image">Image.</param>
    /// <param name="sprite">Sprite.</param>
    /// <param name="disable">If set to <c>true</c> disable.</param>
    void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            // The default picture is passed so a null sprite still shows a placeholder.
            ImageView.Render(image, sprite, defaultProfilePicSprite, disable);
        }
        catch (NullImageViewException)
        { }
    }

    /// <summary>
    /// Renders the text view.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="message">Message.</param>
    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        { }
    }
}
