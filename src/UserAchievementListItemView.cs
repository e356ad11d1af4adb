/*
 * Renders one row of the achievement list and handles claiming from it. A row shows title,
 * description and reward amounts, then either the locked look with rewards and optional progress,
 * or the unlocked look with a CLAIM or ACHIEVED status. A click sends a claim through a new
 * AchievementClaimApi and disables the button. A failure, a timeout or a reply with success false
 * sets a flag, and Update then re-enables the button; a successful claim leaves it disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserAchievementListItemView : MonoBehaviour
{
	public Button achievementItemButton;
	public Image achievementItemBGImage;
	public Image achievementIconImage;
	public Text achievementTitleText;
	public Text virtualChipsValueText;
	public Text virtualGoldValueText;
	public Text currentProgressValueText;
	public Text achivementStatusText;
	public Text achievementDescriptionText;

	public Slider progressSliderValue;

	public Sprite achievementLockedSprite;
	public Sprite achievementUnLockedSprite;

	public GameObject progressBarObject;
	public GameObject chipsAndGoldObject;
	public GameObject achievementAchievedTickObject;


	/// <summary>
	/// Set by the claim callbacks and consumed in Update, which re-enables the button and clears
	/// the flag in the same frame it sees it.
	/// </summary>
	private bool isAchievementClaimingError;

	void Update()
	{
		if (isAchievementClaimingError) {
			achievementItemButton.interactable = true;
			isAchievementClaimingError = false;

		}
	}
	public void renderAchievementItem(Achievement achievement, UserAchievementStatus userAchievementsStatus, bool isLocked, bool isClaimed)
	{
		if (achievement == null) {
			return;
		}

		// The GameObject is named after the uid, so rows can be found by uid in the hierarchy.
		gameObject.name = achievement.uid;

		// Registering the listener also disables the button. Only CheckAchievementUnlockedStatus
		// turns it back on, and only for unlocked, unclaimed rows.
		onSetAchievementItemButtonListener (achievement.uid);

		// Status and progress are hidden first, so a reused row shows only what this achievement's
		// state enables again below.
		achivementStatusText.gameObject.SetActive (false);
		progressBarObject.SetActive (false);
			
		RenderTextView(achievementTitleText,achievement.name);
		RenderTextView(achievementDescriptionText,achievement.description);
	
		// Null or non-positive amounts pass null to TextView; positive ones are shown as plain
		// digits, without the comma formatting the description view uses.
		if(achievement.chips.HasValue && achievement.chips.Value > 0L)
		{
			RenderTextView(virtualChipsValueText,achievement.chips.Value.ToString());
		}
		else
		{
			RenderTextView(virtualChipsValueText,null);
		}
		
		if(achievement.golds.HasValue && achievement.golds.Value > 0L)
		{
			RenderTextView(virtualGoldValueText,achievement.golds.Value.ToString());
		}
		else
		{
			RenderTextView(virtualGoldValueText,null);
		}
		



		// Locked rows show rewards and no tick. Unlocked rows defer to
		// CheckAchievementUnlockedStatus, where isClaimed decides between CLAIM and ACHIEVED.
		if (isLocked) {
			
			setLockedMedalSprite (achievement);
			achievementItemBGImage.sprite = achievementLockedSprite;
			achievementAchievedTickObject.SetActive (false);
			chipsAndGoldObject.SetActive (true);

		} else {

			setUnlockedMedalSprite (achievement);
			CheckAchievementUnlockedStatus (isClaimed);	
		}
			
		if (userAchievementsStatus != null)
		{
			// Progress applies only when the status record's uid matches this achievement.
			if (userAchievementsStatus.uid == achievement.uid) {
				// The HasValue checks come before Equals. With status NOT_COMPLETED and points 3
				// of 10, the slider max is 10, its value 3 and the label "3/10".
				if (userAchievementsStatus.presentPoints.HasValue && userAchievementsStatus.totalPoints.HasValue && userAchievementsStatus.status.Equals ("NOT_COMPLETED")) {
					progressSliderValue.maxValue = (float)userAchievementsStatus.totalPoints.Value;
					progressSliderValue.value = (float)userAchievementsStatus.presentPoints.Value;
					RenderTextView (currentProgressValueText, userAchievementsStatus.presentPoints + "/" + userAchievementsStatus.totalPoints);
					progressBarObject.SetActive (true);
				}
				else
				{
					// Any other status shows "100% Completed" only on locked rows. Unlocked rows
					// keep the bar hidden by CheckAchievementUnlockedStatus.
					if (isLocked) {
						progressBarObject.SetActive (true);
						RenderTextView (currentProgressValueText, "100% Completed");
					}
				}
			}
		}
	}

	private void CheckAchievementUnlockedStatus(bool isClaimed)
	{
		if (isClaimed) {
			RenderTextView (achivementStatusText, "ACHIEVED");

		} else {
			RenderTextView (achivementStatusText, "CLAIM");
		}
		achivementStatusText.gameObject.SetActive (true);
		achievementItemBGImage.sprite = achievementUnLockedSprite;
		// The button is live only while the row reads CLAIM; claimed rows show the tick and hide
		// rewards instead.
		achievementItemButton.interactable = !isClaimed;
		chipsAndGoldObject.SetActive (!isClaimed);
		achievementAchievedTickObject.SetActive (isClaimed);
		progressBarObject.SetActive (false);
	}

	#region AchievementMedalImage

	public void setLockedMedalSprite (Achievement achievement)
	{
		// The icon stays hidden until the load completes, so a reused row does not show the
		// previous medal in the meantime.
		achievementIconImage.enabled = false;
		string filePath = Application.persistentDataPath;
		// Small medals get their own per-uid cache files, e.g.
		// "/lockedSmallAchievementMedalImage_a1.png", separate from the big ones in the
		// description view.
		filePath = filePath + "/lockedSmallAchievementMedalImage_" + achievement.uid+".png";
		StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievement.lockedSmallImageURL, filePath, onLockedAchievementMedalLoadComplete));
	}

	public void setUnlockedMedalSprite (Achievement achievement)
	{
		achievementIconImage.enabled = false;
		string filePath = Application.persistentDataPath;
		filePath = filePath + "/unlockedSmallAchievementMedalImage_" + achievement.uid+".png";
		StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievement.unlockedSmallImageURL, filePath, onUnLockedAchievementMedalLoadComplete));
	}

	private void onLockedAchievementMedalLoadComplete (Sprite sprite)
	{
		achievementIconImage.enabled = true;
		achievementIconImage.sprite = sprite;
	}

	private void onUnLockedAchievementMedalLoadComplete (Sprite sprite)
	{
		achievementIconImage.enabled = true;
		achievementIconImage.sprite = sprite;
	}

	#endregion

	#region UI Helper Methods

	private void onSetAchievementItemButtonListener(string achievementUID)
	{
		achievementItemButton.onClick.RemoveAllListeners ();
		achievementItemButton.onClick.AddListener (() => {
			onAchievementItemButtonClicked (achievementUID);
		});
		achievementItemButton.interactable = false;
	}

	private void onAchievementItemButtonClicked(string achievementUID)
	{
		ProgressLoadingUpdates.BroadcastShowMessage();
		// A fresh API object per click keeps each claim's callbacks from being overwritten by
		// another click.
		AchievementClaimApi achievementClaimApi = new AchievementClaimApi ();
		achievementClaimApi.sendAchievementClaimEvent (achievementUID, onSuccess, onError, onTimeout);
		achievementItemButton.interactable = false;
	}

	private void onSuccess(ChannelResponse response)
	{
		ProgressLoadingUpdates.BroadcastHideMessage();
		Debug.Log ("Claim API Success:" + response.data.ToString());

		// A reply with success false counts as a failure and re-enables the button; success true
		// leaves it disabled until the row is rendered again.
		bool successStatus = (bool)response.data ["success"];
		if (!successStatus) {
			isAchievementClaimingError = true;
		}
	}

	public void onError(ChannelResponse resp)
	{
		ProgressLoadingUpdates.BroadcastHideMessage();
		// Error and timeout both hide the loading message and let Update re-enable the button for
		// another attempt.
		isAchievementClaimingError = true;
	}

	public void onTimeout(ChannelResponse channelResponse)

	{
		ProgressLoadingUpdates.BroadcastHideMessage();
		isAchievementClaimingError = true;
	}

	void RenderTextView(Text text, string message)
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
	#endregion
}
