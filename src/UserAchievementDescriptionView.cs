/*
 * Fills the detail view for one achievement: title and description, then either the locked medal
 * with its chip and gold rewards, or the unlocked medal with the rewards hidden. Medal images come
 * from a per-uid file cache or their URL through SpriteDownloader and are shown when the load
 * completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserAchievementDescriptionView : MonoBehaviour
{
	public Text achievementTitle;
	public Text virtualChipsCount;
	public Text virtualGoldCount;
	public Text achievementDescription;
	public Image medalImage;

	public GameObject chipsArea;
	public GameObject goldArea;

	public void renderAchivementDescription (Achievement achievement,bool isLocked)
	{
		if (achievement == null) {
			return;
		}
		RenderTextView(achievementTitle,achievement.name);
		RenderTextView(achievementDescription,achievement.description);

		// Rewards are shown only in the locked state; an unlocked achievement hides both areas.
		if(isLocked)
		{
			setLockedMedalSprite (achievement);
			// The reward area appears only for a positive amount; null or zero hides it, and the
			// amount is formatted by NumberWithComma.
			if (achievement.chips.HasValue && achievement.chips.Value > 0L) {
				RenderTextView (virtualChipsCount, NumberWithComma.Format (achievement.chips.Value));
				chipsArea.SetActive (true);
			} else {
				chipsArea.SetActive (false);
			}
			if (achievement.golds.HasValue && achievement.golds.Value > 0L) {
				goldArea.SetActive (true);
				RenderTextView (virtualGoldCount, NumberWithComma.Format (achievement.golds.Value));
			} else {
				goldArea.SetActive (false);
			}
		}
		else
		{
			setUnlockedMedalSprite (achievement);
			chipsArea.SetActive (false);
			goldArea.SetActive (false);
		}
	}

	#region AchievementMedalImage

	public void setLockedMedalSprite (Achievement achievement)
	{
		string filePath = Application.persistentDataPath;
		// The cache file is per uid: uid "a1" gives persistentDataPath +
		// "/lockedBigAchievementMedalImage_a1.png". Locked and unlocked medals use separate files.
		filePath = filePath + "/lockedBigAchievementMedalImage_" + achievement.uid+".png";
		StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievement.lockedBigImageURL, filePath, onLockedAchievementMedalLoadComplete));
	}

	public void setUnlockedMedalSprite (Achievement achievement)
	{
		string filePath = Application.persistentDataPath;
		filePath = filePath + "/unlockedBigAchievementMedalImage_" + achievement.uid+".png";
		StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievement.unlockedBigImageURL, filePath, onUnLockedAchievementMedalLoadComplete));
	}

	private void onLockedAchievementMedalLoadComplete (Sprite sprite)
	{
		// Both load callbacks draw into the same medalImage, so if loads for both states are
		// running, whichever finishes last is shown.
		RenderImageView (medalImage, sprite);
	}

	private void onUnLockedAchievementMedalLoadComplete (Sprite sprite)
	{
		RenderImageView (medalImage, sprite);
	}

	#endregion

	#region UI Helper Methods

	/// <summary>
	/// TextView signals a missing label with NullTextLabelException; swallowing it lets the
	/// remaining fields still render.
	/// </summary>
	private void RenderTextView(Text text, string message)
	{
		try
		{
			TextView.Render(text, message);
		}
		catch (NullTextLabelException)
		{
			// We don't care
		}
	}

	private void RenderImageView(Image image, Sprite sprite)
	{
		try
		{
			// The loaded sprite is passed both as the image and as the default argument.
			ImageView.Render(image, sprite, sprite, true);
		}
		catch (NullImageViewException)
		{
			// We don't care
		}
	}

	#endregion
}
