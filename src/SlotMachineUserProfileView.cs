/*
 * Shows the player's alias, chips net of the current bet, golds and avatar. The avatar is
 * downloaded only when the profile's current picture URL differs from its picture URL. When the
 * download finishes, the sprite and URL are stored back on the profile and the profile is
 * rebroadcast on USER_PROFILE.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SlotMachineUserProfileView : MonoBehaviour
{
  public Image avatarImage;
  public Sprite defaultSprite;
  public Text aliasNameText;
  public Text virtualChipsText;
  public Text virtualGoldsText;

  public long currentChipsCount;
  UserProfile userProfile;

  public void renderUserProfileView(UserProfile userProfile, long appliedBetValue)
  {
    this.userProfile = userProfile;
    // The alias is shortened with a limit of 8.
    RenderTextView(aliasNameText, TruncateLongString.Format(userProfile.alias, 8));
    if (userProfile.chips != null)
    {
      // For example, 5000 chips with a 1000 bet shows 4000.
      this.currentChipsCount = userProfile.chips.Value - appliedBetValue;
      RenderTextView(virtualChipsText, "$" + NumberWithSuffix.Format(currentChipsCount));
    }
    else
    {
      // A null chips or golds value passes null to the label.
      RenderTextView(virtualChipsText, null);
    }
    if (userProfile.golds != null)
    {
      RenderTextView(virtualGoldsText, userProfile.golds.Value.ToString());
    }
    else
    {
      RenderTextView(virtualGoldsText, null);
    }

    if (userProfile.currentProfilePictureURL != userProfile.profilePictureURL)
    {
      this.downloadAndUpdateProfilePic(userProfile);
    }
    else
    {
      RenderImageView(avatarImage, userProfile.profilePicSprite, false);
    }
  }

  void downloadAndUpdateProfilePic(UserProfile profile)
  {
    string profilePictureURL = profile.profilePictureURL;
    if (string.IsNullOrEmpty(profilePictureURL))
    {
      // An empty URL skips the download and stores a null sprite and URL.
      onDownloadComplete(profile, null, null);
    }
    else
    {
      StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profile.profilePictureURL, (Sprite sprite) =>
      {
        onDownloadComplete(profile, sprite, profile.profilePictureURL);
      }));
    }
  }

  void onDownloadComplete(UserProfile profile, Sprite sprite, string profilePictureURL)
  {
    profile.profilePicSprite = sprite;
    profile.currentProfilePictureURL = profilePictureURL;
    RenderImageView(avatarImage, profile.profilePicSprite, false);
    // SlotMachineView receives this broadcast and re-renders this view. By then the two URLs
    // match, so no second download starts.
    PubSub.Broadcast(PubSubSubscriptionsType.USER_PROFILE, profile);
  }

  public void updateCurrentChipsCountOnBetting(long appliedBetValue)
  {
    // A negative count stays at 0; otherwise it is recomputed from the profile's chips. This needs
    // an earlier renderUserProfileView, because it reads the stored profile's chips.
    currentChipsCount = currentChipsCount >= 0 ? userProfile.chips.Value - appliedBetValue : 0;
    RenderTextView(virtualChipsText, "$" + NumberWithSuffix.Format(currentChipsCount));
  }

  /// <summary>
  /// While the sprite comes back null, the download is retried with this method as its callback.
  /// </summary>
  private void onDownloadComplete(Sprite sprite)
  {
    if (sprite == null)
    {
      StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(userProfile.profilePictureURL, this.onDownloadComplete));
    }
    else
    {
      avatarImage.enabled = true;
      RenderImageView(avatarImage, sprite, false);
    }
  }

  /// <summary>
  /// A missing image is ignored.
  /// </summary>
  void RenderImageView(Image image, Sprite sprite, bool disable)
  {
    try
    {
      ImageView.Render(image, sprite, defaultSprite, disable);
    }
    catch (NullImageViewException exception)
    {
    }
  }

  void RenderTextView(Text text, string message)
  {
    try
    {
      TextView.Render(text, message);
    }
    catch (NullTextLabelException exception)
    {
    }
  }
}
