/*
 * Renders the lobby's profile header (alias, gold, chips, level, progress bar and avatar) from
 * data HomeView pushes in. The avatar is downloaded only when profilePictureURL differs from
 * currentProfilePictureURL, which records the URL of the last download. The result is stored back
 * on the profile and rebroadcast as USER_PROFILE. That broadcast re-enters renderUserProfileView
 * through HomeView, where the two URLs now match, so the cached sprite is used instead of
 * downloading again.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeUserProfileView : MonoBehaviour
{
    public Text aliasNameText;
    public Text virtualChipsText;
    public Text goldsText;
    public Text levelText;
    public Image avatarImage;
    public Sprite defaultSprite;
    public Slider progressSlider;

    UserProfile userProfile;

    public void renderUserProfileView(UserProfile userProfile)
    {
        if (userProfile == null)
            return;

        this.userProfile = userProfile;
        // The alias is passed through TruncateLongString with a limit of 8.
        RenderTextView(aliasNameText, TruncateLongString.Format(userProfile.alias, 8));
        if (userProfile.golds != null)
        {
            // Gold is shown as a plain integer, while chips below get a "$" prefix and
            // NumberWithSuffix formatting.
            RenderTextView(goldsText, ((long)userProfile.golds).ToString());
        }
        else
        {
            RenderTextView(goldsText, null);
        }
        if (userProfile.chips != null)
            RenderTextView(virtualChipsText, "$" + NumberWithSuffix.Format((long)userProfile.chips));
        else
            RenderTextView(virtualChipsText, null);

        // Render Profile Picture
        if (userProfile.currentProfilePictureURL != userProfile.profilePictureURL)
        {
            downloadAndUpdateProfilePic(userProfile);
        }
        else
        {
            RenderImageView(avatarImage, userProfile.profilePicSprite, false);
        }
    }

    void downloadAndUpdateProfilePic(UserProfile profile)
    {
        string url = profile.profilePictureURL;
        // An empty URL completes at once with a null sprite and null URL; RenderImageView still
        // passes defaultSprite to ImageView alongside it.
        if (string.IsNullOrEmpty(url))
            onDownloadComplete(profile, null, null);
        else
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profile.profilePictureURL, (sprite) =>
            {
                onDownloadComplete(profile, sprite, profile.profilePictureURL);
            }));
    }

    void onDownloadComplete(UserProfile profile, Sprite sprite, string profilePictureURL)
    {
        profile.profilePicSprite = sprite;
        // Recording the downloaded URL is what lets the next render skip the download.
        profile.currentProfilePictureURL = profilePictureURL;

        RenderImageView(avatarImage, profile.profilePicSprite, false);
        PubSub.Broadcast(PubSubSubscriptionsType.USER_PROFILE, profile);
    }

    public void renderStatsView(UserStatsModel userStats)
    {
        if (userStats == null)
            return;

        UserLevelModel levelModel = userStats.userLevel;
        // A missing level model or level value sends null to the level label.
        if (levelModel != null && levelModel.currentLevel != null)
            RenderTextView(levelText, ((long)levelModel.currentLevel).ToString());
        else
            RenderTextView(levelText, null);

        // userLevel is null-checked here, as for the level text above.
        if (userStats.userLevel != null && userStats.userLevel.currentLevelPercentage != null)
        {
            progressSlider.gameObject.SetActive(true);
            // A fixed 0.06 is added to the stored percentage, so 0.5 sets the slider to 0.56. A
            // missing percentage hides the slider entirely.
            progressSlider.value = (float)userStats.userLevel.currentLevelPercentage + .06f;
        }
        else
            progressSlider.gameObject.SetActive(false);
    }

    private void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            // defaultSprite is handed to ImageView with every call, together with the requested
            // sprite.
            ImageView.Render(image, sprite, defaultSprite, disable);
        }
        catch (NullImageViewException e)
        {
        }
    }

    private void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException e)
        {
        }
    }

    void getAvatarImageFromAvatarListIfAvailable()
    {
    }
}
