using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class UserAchievementDetailView : MonoBehaviour {
	
	/// <summary>
	/// Image of achievement item.
	/// </summary>
	public Image achievementItemBadgeImage;

	/// <summary>
	/// progress slider of achievement item.
	/// </summary>
	public Slider achievementItemBadgeProgressSlider;

	/// <summary>
	/// Progress value text of achievement item.
	/// </summary>
	public Text achievementBadgeProgressValueText;

	/// <summary>
	/// Name of achievement item name.
	/// </summary>
	public Text achievementItemName;

	/// <summary>
	/// status of achievement item.
	/// </summary>
	public Text achievementStatusText;

	/// <summary>
	/// Description of achievement item.
	/// </summary>
	public Text achievementDescription;

	/// <summary>
	/// Progress slider of achievement item.
	/// </summary>
	public Slider achievementProgressSlider;

	/// <summary>
	/// value of gold or chips into it.
	/// </summary>
	public Text virtualChipsValue;

	/// <summary>
	/// view of chips value.
	/// </summary>
	public GameObject virtualChipsView;

	/// <summary>
	/// value of gold or chips into it.
	/// </summary>
	public Text virtualGoldsValue;

	/// <summary>
	/// view of gold value.
	/// </summary>
	public GameObject virtualGoldsView;

	/// <summary>
	/// claim button of achievement item.
	/// </summary>
	public Button achievementClaimButton;

	/// <summary>
	/// The achievement claimed tick image.
	/// </summary>
	public GameObject achievementClaimedTickImage;

	/// <summary>
	/// Object of the claim status
	/// </summary>
	public GameObject achievementClaimStatusObject;

	/// <summary>
	/// The close button.
	/// </summary>
	public CloseButtonView closeButton;

	/// <summary>
	/// The panel button.
	/// </summary>
	public Button panelButton;

	/// <summary>
	/// flag if error happen while claiming the achievement.
	/// </summary>
	private bool isAchievementClaimingError;

	/// <summary>
	/// The close listeners are wired once in Awake; renderAchievementDetail only rewires the claim
	/// button.
	/// </summary>
	void Awake()
	{
		addCloseButtonListener ();
	}

	/// <summary>
	/// Render the achievement item detail.
	/// </summary>
	/// <param name="userAchievementItemModel">User achievement item model.</param>
	public void renderAchievementDetail(UserAchievementItemModel userAchievementItemModel)
	{
		// A missing model or achievement leaves the view as it was, including staying hidden if it
		// was closed.
		if (userAchievementItemModel == null || userAchievementItemModel.achievement == null) {
			return;
		}
		gameObject.SetActive (true);
		#region Rendering Claim-button items
		// The claim listener is replaced on every render so a click always claims the uid
		// currently shown, and the button is made interactable again.
		addClaimButtonListener (userAchievementItemModel.achievement.uid);
		#endregion

		#region Rendering text items
		RenderTextView (achievementItemName, userAchievementItemModel.achievement.name);
		RenderTextView (achievementDescription, userAchievementItemModel.achievement.description);
		// Status starts as LOCKED and is overwritten below in this order: PROGRESSIVE when a
		// matching status exists, LOCKED again for leaderboard rank, then ACHIEVED when unlocked,
		// so the last matching rule wins.
		RenderTextView (achievementStatusText, "LOCKED");
		#endregion

		#region Rendering Progress items
		onCheckAchievementProgressObjects (false);
		#endregion

		#region Rendering drop List
		achievementClaimStatusObject.gameObject.SetActive(false);
		#endregion

		#region Rendering Gold or Chips items
		if (userAchievementItemModel.achievement.chips.HasValue && userAchievementItemModel.achievement.chips.Value > 0) 
		{
			// Chips are cast to long for comma formatting, so any fraction is dropped; gold is
			// shown with plain ToString.
			RenderTextView(virtualChipsValue, NumberWithComma.Format((long)userAchievementItemModel.achievement.chips.Value));
			virtualChipsView.gameObject.SetActive (true);
		} else 
		{
			virtualChipsView.gameObject.SetActive (false);
		}

		if (userAchievementItemModel.achievement.golds.HasValue && userAchievementItemModel.achievement.golds.Value > 0) 
		{
			RenderTextView(virtualGoldsValue, userAchievementItemModel.achievement.golds.Value.ToString());
			virtualGoldsView.gameObject.SetActive (true);
		} else 
		{
			virtualGoldsView.gameObject.SetActive (false);
		}
		#endregion

		#region Rendering Achievement lock and unlock states
		//lock and unlock setting status
		if (userAchievementItemModel.userAchievementsStatus != null && userAchievementItemModel.userAchievementsStatus.uid == userAchievementItemModel.achievement.uid) {
			//handling the progressive badge type.
			if (userAchievementItemModel.userAchievementsStatus.presentPoints.HasValue && userAchievementItemModel.userAchievementsStatus.totalPoints.HasValue && userAchievementItemModel.userAchievementsStatus.status.Equals("NOT_COMPLETED")) {
				//slider 
				achievementProgressSlider.maxValue = userAchievementItemModel.userAchievementsStatus.totalPoints.Value;
				// Example: totalPoints 10 and presentPoints 4 give a slider at 4 of 10 and the
				// text "4/10". maxValue is set before value so the value is not clamped to the old
				// maximum.
				achievementProgressSlider.value = userAchievementItemModel.userAchievementsStatus.presentPoints.Value;
				//slider
				achievementItemBadgeProgressSlider.maxValue = userAchievementItemModel.userAchievementsStatus.totalPoints.Value;
				achievementItemBadgeProgressSlider.value = userAchievementItemModel.userAchievementsStatus.presentPoints.Value;
				//text
				RenderTextView(achievementBadgeProgressValueText, userAchievementItemModel.userAchievementsStatus.presentPoints + "/" + userAchievementItemModel.userAchievementsStatus.totalPoints);
				onCheckAchievementProgressObjects (true);
			}
				//handling the achievements which are unlocked but not progressive type
			else if (userAchievementItemModel.isLocked) {
				onCheckAchievementProgressObjects (true);
				// Only the wide progress slider is hidden; the badge slider stays on and is filled
				// to 1 of 1.
				achievementProgressSlider.gameObject.SetActive (false);
				//slider
				achievementItemBadgeProgressSlider.maxValue = 1f;
				achievementItemBadgeProgressSlider.value = 1f;
				RenderTextView(achievementBadgeProgressValueText, "100% Completed");
			}
			RenderTextView(achievementStatusText, "PROGRESSIVE");
		}
		// Leaderboard-rank achievements never show progress, even if a status with points exists.
		if (userAchievementItemModel.achievement.ruletype == "LEADERBOARD_RANK") {
			RenderTextView (achievementStatusText, "LOCKED");
			onCheckAchievementProgressObjects (false);
		}
		if (userAchievementItemModel.isLocked) {
			// Unlocked achievements also get the claim controls, which hide the progress objects
			// again.
			setLockedBadgeSprite (userAchievementItemModel.achievement);
		} else {
			setUnlockedBadgeSprite (userAchievementItemModel.achievement);
			CheckAchievementUnlockedStatus (userAchievementItemModel.isClaimed);
			RenderTextView(achievementStatusText, "ACHIEVED");
		}
		#endregion
	}

	/// <summary>
	/// Claim callbacks only set a flag; the button is re-enabled here on the main thread in the
	/// next frame.
	/// </summary>
	void Update()
	{
		if (isAchievementClaimingError) {
			achievementClaimButton.interactable = true;
			isAchievementClaimingError = false;
		}
	}

	/// <summary>
	/// Method for unlock the achievement
	/// </summary>
	/// <param name="isClaimed">If set to <c>true</c> is claimed.</param>
	private void CheckAchievementUnlockedStatus(bool isClaimed)
	{
		achievementClaimStatusObject.SetActive (true);
		if (isClaimed) {
			achievementClaimButton.gameObject.SetActive (false);
			achievementClaimedTickImage.gameObject.SetActive (true);
		} else {
			achievementClaimedTickImage.gameObject.SetActive (false);
			achievementClaimButton.gameObject.SetActive (true);
		}
		// Once unlocked, the claim state replaces the progress display.
		onCheckAchievementProgressObjects (false);
	}

	/// <summary>
	/// Progress object view.
	/// </summary>
	/// <param name="isTrue">If set to <c>true</c> is true.</param>
	private void onCheckAchievementProgressObjects(bool isTrue)
	{
		achievementItemBadgeProgressSlider.gameObject.SetActive (isTrue);
		achievementBadgeProgressValueText.gameObject.SetActive (isTrue);
		achievementProgressSlider.gameObject.SetActive (isTrue);
	}

	/// <summary>
	/// Method for render the locked image of the achievement.
	/// </summary>
	/// <param name="achievement">achievement model.</param>
	private void setLockedBadgeSprite(Achievement achievement)
	{
		achievementItemBadgeImage.enabled = false;
		string localUrlFile = Application.persistentDataPath;
		// The cache file name is keyed by uid, so locked and unlocked badges of one achievement
		// are cached separately.
		localUrlFile = localUrlFile + "/lockedSmallAchievementMedalImage_" + achievement.uid + ".png";
		StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(achievement.lockedSmallImageURL, localUrlFile, onLockedAchievementBadgeLoadComplete));
	}

	private void onLockedAchievementBadgeLoadComplete(Sprite sprite)
	{
		// The image stays disabled until the sprite arrives so the previous achievement's badge is
		// not shown meanwhile.
		achievementItemBadgeImage.enabled = true;
		achievementItemBadgeImage.sprite = sprite;
	}


	/// <summary>
	/// Method for render the unlocked image of the achievement.
	/// </summary>
	/// <param name="achievement">achievement model.</param>
	private void setUnlockedBadgeSprite(Achievement achievement)
	{
		achievementItemBadgeImage.enabled = false;
		string localUrlFile = Application.persistentDataPath;
		localUrlFile = localUrlFile + "/unlockedSmallAchievementMedalImage_" + achievement.uid + ".png";
		StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(achievement.unlockedSmallImageURL, localUrlFile, onUnLockedAchievementBadgeLoadComplete));
	}

	private void onUnLockedAchievementBadgeLoadComplete(Sprite sprite)
	{
		achievementItemBadgeImage.enabled = true;
		achievementItemBadgeImage.sprite = sprite;
	}

	/// <summary>
	/// Shows the CLAIM button.
	/// </summary>
	/// <param name="achievementUID">Achievement ID.</param>
	private void addClaimButtonListener(string achievementUID) 
	{
		achievementClaimButton.onClick.RemoveAllListeners();
		achievementClaimButton.onClick.AddListener(()=> {
			onClaimClicked(achievementUID); 
		});
		achievementClaimButton.interactable = true;
	}

	/// <summary>
	/// Show the progress loading and send the claim the for the acheivement getting clicked.
	/// </summary>
	/// <param name="achievementUID">Achievement ID.</param>
	private void onClaimClicked(string achievementUID) 
	{
		ProgressLoadingUpdates.BroadcastShowMessage ();
		new AchievementClaimApi ().sendAchievementClaimEvent (achievementUID, onSuccess, onError, onTimeout);
		// The button is disabled until a reply; it is re-enabled only on failure, so a successful
		// claim leaves it off until the next render.
		achievementClaimButton.interactable = false;
	}

	/// <summary>
	/// adding the close button listener
	/// </summary>
	private void addCloseButtonListener()
	{
		closeButton.renderCloseButtonView(onCloseClicked);
		panelButton.onClick.RemoveAllListeners();
		panelButton.onClick.AddListener(onCloseClicked);
	}

	/// <summary>
	/// Closing the detail view.
	/// </summary>
	private void onCloseClicked()
	{	

		// Stops any pending badge download so its callback cannot write a sprite after the view
		// closes.
		StopAllCoroutines();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the progress loading and flags an error if the claim was not successful.
	/// </summary>
	/// <param name="response">Response.</param>
	private void onSuccess(ChannelResponse response) {
		ProgressLoadingUpdates.BroadcastHideMessage ();
		Debug.Log("Claim API Success:" + response.data.ToString ());
		JObject joResonse = response.data;
		// The cast throws if "success" is missing or not a boolean, which would skip re-enabling
		// the claim button.
		bool success = (bool)joResonse["success"];
		if (!success) {
			isAchievementClaimingError = true;
		}
	}

	/// <summary>
	/// If error occurs Hide the Progress Loading and flags the claiming error.
	/// </summary>
	/// <param name="resp">Resp.</param>
	private void onError(ChannelResponse resp) 
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		isAchievementClaimingError = true;
	}

	/// <summary>
	/// if Timeout occurs Hide the Progress Loading and flags the claiming error.
	/// </summary>
	/// <param name="channelResponse">Channel response.</param>
	private void onTimeout(ChannelResponse channelResponse) {
		ProgressLoadingUpdates.BroadcastHideMessage ();
		isAchievementClaimingError = true;
	}

	private void RenderTextView(Text text, string message)
	{
		try
		{
			// A missing text label is ignored so one unassigned field does not stop the rest of
			// the render.
			TextView.Render(text, message);
		}
		catch(NullTextLabelException)
		{
			//Do nothing.
		}
	}
}
