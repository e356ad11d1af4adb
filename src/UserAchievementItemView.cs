using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pooled list row; it keeps the last model it rendered so a click opens the detail view for
/// that model.
/// </summary>
public class UserAchievementItemView : ButtonEffectBehaviour {

	/// <summary>
	/// The achievement item button.
	/// </summary>
	public Button achievementItemButton;

	/// <summary>
	/// The achievement item badge image.
	/// </summary>
	public Image achievementItemBadgeImage;

	/// <summary>
	/// The achievement item badge progress slider.
	/// </summary>
	public Slider achievementItemBadgeProgressSlider;

	/// <summary>
	/// The achievement item progressvalue text.
	/// </summary>
	public Text achievementItemProgressvalueText;

	/// <summary>
	/// The achievement item name.
	/// </summary>
	public Text achievementItemName;

	/// <summary>
	/// The achievement item progress slider.
	/// </summary>
	public Slider achievementItemProgressSlider;

	/// <summary>
	/// The achievement item status image.
	/// </summary>
	public Image achievementItemStatusImage;

	/// <summary>
	/// The claim sprite.
	/// </summary>
	public Sprite claimSprite;

	/// <summary>
	/// The tick sprite.
	/// </summary>
	public Sprite tickSprite;

	/// <summary>
	/// Achievement model for this item.
	/// </summary>
	private UserAchievementItemModel userAchievementItemModel;

	/// <summary>
	/// rendering achievement what exist between the available and received.
	/// </summary>
	/// <param name="userAchievementItemModel">User achievement item model.</param>
	/// <param name="userAchievementInfoView">User achievement info view.</param>
	public void renderAchievementItem(UserAchievementItemModel userAchievementItemModel, UserAchievementInfoView userAchievementInfoView)
	{
		if (userAchievementItemModel == null
			|| userAchievementItemModel.achievement == null) {
			return;
		}
		// The object name is set to the uid to identify the pooled row in the hierarchy.
		gameObject.name = userAchievementItemModel.achievement.uid;
		this.userAchievementItemModel = userAchievementItemModel;
		// Rewired on each render because a pooled row can be reused for a different achievement.
		addAchievementItemButtonListener (userAchievementInfoView);

		#region Rendering Progress items
		onCheckAchievementProgressObjects (false);
		#endregion

		#region Rendering drop List
		achievementItemStatusImage.gameObject.SetActive(false);
		#endregion

		#region Rendering text items
		RenderTextView (achievementItemName, userAchievementItemModel.achievement.name);
		#endregion

		#region Rendering Achievement lock and unlock states
		//lock and unlock setting status
		if (userAchievementItemModel.userAchievementsStatus != null && userAchievementItemModel.userAchievementsStatus.uid == userAchievementItemModel.achievement.uid) {

			//handling the progressive badge type.
			if (userAchievementItemModel.userAchievementsStatus.presentPoints.HasValue && userAchievementItemModel.userAchievementsStatus.totalPoints.HasValue && userAchievementItemModel.userAchievementsStatus.status.Equals("NOT_COMPLETED")) {
				//slider 
				achievementItemProgressSlider.maxValue = userAchievementItemModel.userAchievementsStatus.totalPoints.Value ;
				// maxValue is set first so the value is not clamped to the previous maximum; e.g.
				// 4 of 10 also shows "4/10".
				achievementItemProgressSlider.value = userAchievementItemModel.userAchievementsStatus.presentPoints.Value;
				//slider
				achievementItemBadgeProgressSlider.maxValue = userAchievementItemModel.userAchievementsStatus.totalPoints.Value;
				achievementItemBadgeProgressSlider.value = userAchievementItemModel.userAchievementsStatus.presentPoints.Value;
				//text
				RenderTextView(achievementItemProgressvalueText, userAchievementItemModel.userAchievementsStatus.presentPoints + "/" + userAchievementItemModel.userAchievementsStatus.totalPoints);
				onCheckAchievementProgressObjects (true);
			} else if (userAchievementItemModel.isLocked) {
				//handling the achievements which are unlocked but not progressive type
				onCheckAchievementProgressObjects (true);
				//slider 
				achievementItemProgressSlider.gameObject.SetActive (false);
				//slider
				achievementItemBadgeProgressSlider.maxValue = 1f;
				achievementItemBadgeProgressSlider.value = 1f;
				//text
				RenderTextView(achievementItemProgressvalueText, "100% Completed");
			}
		}
		// Leaderboard-rank achievements never show progress on the row.
		if (userAchievementItemModel.achievement.ruletype == "LEADERBOARD_RANK") {
			onCheckAchievementProgressObjects (false);
		}
		if (userAchievementItemModel.isLocked) {
			setLockedBadgeSprite (userAchievementItemModel.achievement);
		} else {
			setUnlockedBadgeSprite (userAchievementItemModel.achievement);
			// Shows the tick sprite when claimed and the claim sprite otherwise, and hides the
			// progress objects.
			CheckAchievementUnlockedStatus (userAchievementItemModel.isClaimed);
		}
		//Updating the openned achievement window according to the achievements.
		onAchievementUpdate(userAchievementInfoView.userAchievementDetailView);
		#endregion
	}

	private void CheckAchievementUnlockedStatus(bool isClaimed)
	{
		achievementItemStatusImage.gameObject.SetActive (true);
		if (isClaimed) {
			achievementItemStatusImage.sprite = tickSprite;
		} else {
			achievementItemStatusImage.sprite = claimSprite;
		}
		onCheckAchievementProgressObjects (false);
	}

	private void onCheckAchievementProgressObjects(bool isTrue)
	{
		achievementItemBadgeProgressSlider.gameObject.SetActive (isTrue);
		achievementItemProgressvalueText.gameObject.SetActive (isTrue);
		achievementItemProgressSlider.gameObject.SetActive (isTrue);
	}
		
	/// <summary>
	/// Setups the locked badge sprite.
	/// </summary>
	/// <param name="achievement">Achievement.</param>
	private void setLockedBadgeSprite(Achievement achievement)
	{
		// Hidden until the download callback sets the sprite, so a reused row does not show the
		// previous badge.
		achievementItemBadgeImage.enabled = false;
		string localUrlFile = Application.persistentDataPath;
		localUrlFile = localUrlFile + "/lockedSmallAchievementMedalImage_" + achievement.uid + ".png";
		try {
			StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievement.lockedSmallImageURL, localUrlFile, onLockedAchievementBadgeLoadComplete));
		} catch (System.Exception e) {
			Debug.Log (e.ToString ());
		}
	}

	private void onLockedAchievementBadgeLoadComplete(Sprite sprite)
	{
		try
		{
		achievementItemBadgeImage.enabled = true;
		achievementItemBadgeImage.sprite = sprite;
		}
		catch (System.Exception e)
		{
			Debug.Log(e.ToString());
		}
	}


	/// <summary>
	/// Setups the unlocked badge sprite.
	/// </summary>
	/// <param name="achievement">Achievement.</param>
	private void setUnlockedBadgeSprite(Achievement achievement)
	{
		achievementItemBadgeImage.enabled = false;
		string localUrlFile = Application.persistentDataPath;
		localUrlFile = localUrlFile + "/unlockedSmallAchievementMedalImage_" + achievement.uid + ".png";
		
		try {
			StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievement.unlockedSmallImageURL, localUrlFile, onUnLockedAchievementBadgeLoadComplete));
		} catch (System.Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	private void onUnLockedAchievementBadgeLoadComplete(Sprite sprite)
	{
		try
		{
		achievementItemBadgeImage.enabled = true;
		achievementItemBadgeImage.sprite = sprite;
		}
		catch (System.Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	/// <summary>
	/// Adding item button listener to open the detail  - Achievement - view.
	/// </summary>
	private void addAchievementItemButtonListener(UserAchievementInfoView userAchievementInfoView)
	{
		achievementItemButton.onClick.RemoveAllListeners();
		achievementItemButton.onClick.AddListener(()=> {
			onAchievementItemButtonClicked(userAchievementInfoView); 
		});
	}

	/// <summary>
	/// Method when achievement - item - button clicked.
	/// </summary>
	/// <param name="userAchievementInfoView">User achievement info view.</param>
	private void onAchievementItemButtonClicked(UserAchievementInfoView userAchievementInfoView)
	{
		EffectsUpdates.BroadcastButtonClickSound ();
		userAchievementInfoView.onEnableUserAchievementDetailView(userAchievementItemModel);
	}

	/// <summary>
	/// Method for updating the Achievement view as per the achievements.
	/// </summary>
	/// <param name="userAchievementDetailView">User achievement detail view.</param>
	private void onAchievementUpdate(UserAchievementDetailView userAchievementDetailView)
	{
		// The open detail view is matched by displayed name text, so two achievements with the
		// same name would both refresh it; it refreshes only while the detail view is active.
		if (userAchievementDetailView.achievementItemName.text == this.achievementItemName.text &&
		    userAchievementDetailView.gameObject.activeInHierarchy) {
			userAchievementDetailView.renderAchievementDetail (userAchievementItemModel);
		}
	}

	private void RenderTextView(Text text, string message)
	{
		try
		{
			TextView.Render(text, message);
		}
		catch(NullTextLabelException)
		{
			//Do nothing.
		}
	}
}
