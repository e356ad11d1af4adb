/*
 * Displays the player's alias, chips, golds and avatar on the fortune wheel screen. It keeps the
 * shown golds net of the current bet in currentGoldCount, which the bet view reads. The avatar is
 * downloaded only when the profile's current picture URL differs from its picture URL. The result
 * is stored back on the profile and broadcast as a USER_PROFILE update.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelUserProfileView : MonoBehaviour
{
	public Image avatarImage;
	public Sprite defaultSprite;
	public Text aliasNameText;
	public Text virtualChipsText;
	public Text virtualGoldsText;
	public long currentGoldCount;
	private UserProfile userProfile;

	public void renderUserProfileView(UserProfile userProfile, long appliedBetValue)
	{
		this.userProfile = userProfile;
		RenderTextView(aliasNameText, TruncateLongString.Format(userProfile.alias, 8));
		if (userProfile.chips.HasValue)
		{
			RenderTextView(virtualChipsText, "$" + NumberWithSuffix.Format(userProfile.chips.Value));
		}
		else
		{
			RenderTextView(virtualChipsText, null);
		}
		if (userProfile.golds.HasValue)
		{
			// For example, 20 golds with a bet of 3 shows 17.
			currentGoldCount = userProfile.golds.Value - appliedBetValue;
			RenderTextView(virtualGoldsText, currentGoldCount.ToString());
		}
		else
		{
			RenderTextView(virtualGoldsText, null);
		}
		// After a download both URLs match, so later renders take the cached sprite.
		if (userProfile.currentProfilePictureURL != userProfile.profilePictureURL)
		{
			downloadAndUpdateProfilePic(userProfile);
		}
		else
		{
			RenderImageView(avatarImage, userProfile.profilePicSprite, false);
		}
	}

	private void downloadAndUpdateProfilePic(UserProfile profile)
	{
		string profilePictureURL = profile.profilePictureURL;
		if (string.IsNullOrEmpty(profilePictureURL))
		{
			// An empty URL completes at once with no sprite and a null current URL.
			onDownloadComplete(profile, null, null);
		}
		else
		{
			StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(profile.profilePictureURL, delegate(Sprite sprite)
			{
				onDownloadComplete(profile, sprite, profile.profilePictureURL);
			}));
		}
	}

	private void onDownloadComplete(UserProfile profile, Sprite sprite, string profilePictureURL)
	{
		profile.profilePicSprite = sprite;
		profile.currentProfilePictureURL = profilePictureURL;
		RenderImageView(avatarImage, profile.profilePicSprite, false);
		// Broadcasting the updated profile lets other subscribers see the new sprite.
		PubSub.Broadcast(PubSubSubscriptionsType.USER_PROFILE, profile);
	}

	public void updateCurrentGoldCountOnBetting(long appliedBetValue)
	{
		// Requires renderUserProfileView to have stored a profile with golds. A negative count is
		// set to 0 instead of being recomputed.
		currentGoldCount = ((currentGoldCount < 0) ? 0 : (userProfile.golds.Value - appliedBetValue));
		RenderTextView(virtualGoldsText, currentGoldCount.ToString());
	}

	private void onDownloadComplete(Sprite sprite)
	{
		if (sprite == null)
		{
			StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(userProfile.profilePictureURL, onDownloadComplete));
			return;
		}
		avatarImage.enabled = true;
		RenderImageView(avatarImage, sprite, false);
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
