using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Lists achievements by reusing pooled item views by index and opens the detail view for the
/// clicked one.
/// </summary>
public class UserAchievementInfoView : MonoBehaviour {

	/// <summary>
	/// The progress loader object.
	/// </summary>
	public GameObject progressLoaderObject;

	/// <summary>
	/// Transform of achievement item content.
	/// </summary>
	public Transform achievementItemContentTransform;

	/// <summary>
	/// The pool container.
	/// </summary>
	public Transform poolContainer;

	/// <summary>
	/// The user achievement item pool.
	/// </summary>
	public List<UserAchievementItemView> userAchievementItemPool;

	/// <summary>
	/// view of the achievement - detail - content.
	/// </summary>
	public UserAchievementDetailView userAchievementDetailView;


	//Flag for fetching the details of the achievements.
	private bool hasFullAchievements;

	private UserAchievementsDelegate userAchievementsDelegate;

	void OnEnable()
	{
		userAchievementsDelegate = new UserAchievementsDelegate (renderUserAchievementPanel);
		PubSub.Subscribe (PubSubSubscriptionsType.USER_ACHIEVEMENTS, userAchievementsDelegate);
		// The loader is reset first so it only shows while a fetch is running.
		progressLoaderObject.SetActive (false);
		MainModel mainModel = MainUpdates.instance.mainModel;
		if (!mainModel.hasFullAchievements) {
			progressLoaderObject.SetActive (true);
			// The same handler is passed for error and timeout, so both end the fetch; the next enable asks again.
			new LobbyGetAchievementsDetails().getLobbyAchievementsDetails(onAchievementsDetailsFetched, onAchievementsDetailsFetchError, onAchievementsDetailsFetchError);
		}
	}
		

	void OnDisable()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.USER_ACHIEVEMENTS, userAchievementsDelegate);
	}

	void Update()
	{
		if (hasFullAchievements) {
			// The fetch callback only sets a flag; the loader is hidden here on the main thread.
			progressLoaderObject.SetActive (false);
			hasFullAchievements = false;
		}
	}

	/// <summary>
	/// Ons the achievements details fetched.
	/// </summary>
	/// <param name="resp">Resp.</param>
	private void onAchievementsDetailsFetched(ChannelResponse resp) {
		hasFullAchievements = true;
	}

	/// <summary>
	/// Ons the achievements details fetch error.
	/// </summary>
	/// <param name="resp">Resp.</param>
	private void onAchievementsDetailsFetchError(ChannelResponse resp) 
	{
		// Ends this fetch and lets Update hide the loader; OnEnable asks again next time.
		hasFullAchievements = true;
	}

	/// <summary>
	/// Rendering the achievement with respect to user achievement model.
	/// </summary>
	/// <param name="userAchievementsModel">User achievements model.</param>
	public void renderUserAchievementPanel(UserAchievementsModel userAchievementsModel)
	{
		// Any missing part of the model skips rendering entirely and leaves existing items as they
		// are.
		if (userAchievementsModel == null
			|| userAchievementsModel.achievementsModel == null
			|| userAchievementsModel.userAchievementsUnlockedModel == null
		) {
			return;
		}
		StartCoroutine (renderAchievements(userAchievementsModel));
	}

	/// <summary>
	/// Showing the detail view.
	/// </summary>
	/// <param name="userAchievementItemModel">User achievement item model.</param>
	public void onEnableUserAchievementDetailView(UserAchievementItemModel userAchievementItemModel)
	{
		userAchievementDetailView.renderAchievementDetail (userAchievementItemModel);
	}

	/// <summary>
	/// Coroutine function for rendering the achievements items.
	/// </summary>
	/// <returns>The achievements.</returns>
	/// <param name="userAchievementsModel">User achievements model.</param>
	private IEnumerator renderAchievements(UserAchievementsModel userAchievementsModel)
	{
		List<UserAchievement> userAchievements =  userAchievementsModel.userAchievementsUnlockedModel.userAchievements;
		List<Achievement> achievements = userAchievementsModel.achievementsModel.achievements;
		List<UserAchievementToBeClaimed> achievementsToBeClaimed = userAchievementsModel.userAchievementsUnlockedModel.userAchievementsToBeClaimed;
		List<UserAchievementStatus> userAchievementsStatus =  userAchievementsModel.userAchievementsUnlockedModel.userAchievementsStatus;
		int noOfAchievement = achievements.Count;
		// One item is rendered per frame to spread the work of layout and badge downloads.
		for (int index = 0; index < noOfAchievement; index++) {
			Achievement achievement = achievements [index];
			updateOrGenerateAchievementItemAtIndex (achievement, userAchievements, userAchievementsStatus, achievementsToBeClaimed, index);
			yield return null;
		}
	}

	/// <summary>
	/// Moves every pooled item back under the pool container at unit scale and zero position.
	/// </summary>
	private void makePoolParent()
	{
		for (int index = 0; index < userAchievementItemPool.Count; index++) {
			GameObject newGameObject = userAchievementItemPool[index].gameObject;
			newGameObject.transform.localPosition = Vector3.zero;
			newGameObject.transform.localScale = new Vector3(1, 1, 1);
			newGameObject.transform.SetParent (poolContainer, false);
		}
	}

	/// <summary>
	/// Updates or generate the achievement item.
	/// </summary>
	/// <param name="achievement">Achievement.</param>
	/// <param name="userAchievements">User achievements.</param>
	/// <param name="userAchievementsStatus">User achievements status.</param>
	private void updateOrGenerateAchievementItemAtIndex(Achievement achievement, List<UserAchievement> userAchievements, List<UserAchievementStatus> userAchievementsStatus, List<UserAchievementToBeClaimed> achievementsToBeClaimed, int index)
	{
		if (achievement == null
			|| userAchievements == null
			|| userAchievementsStatus == null 
			|| achievementsToBeClaimed == null) {
			// Any null list makes this achievement's item unrendered, without an error.
			return;
		}
		try {
			// Indexing past the pool size throws, is caught below and only logged, so achievements
			// beyond the pool count are not shown.
			UserAchievementItemView userAchievementItemView = userAchievementItemPool[index];
			userAchievementItemView.transform.SetParent (achievementItemContentTransform, false);
			userAchievementItemView.transform.localScale = Vector3.one;
			bool isAcheivementLocked = achievementLocked (achievement, userAchievements);
			bool isAchievementClaimed = achievementClaimed (achievement, achievementsToBeClaimed);
			UserAchievementItemModel userAchievementItemModel = new UserAchievementItemModel ();
			userAchievementItemModel.achievement = achievement;
			userAchievementItemModel.userAchievementsStatus = getUserAchievementStatusWithRespectToAchivement (achievement, userAchievementsStatus);
			userAchievementItemModel.isLocked = isAcheivementLocked;
			userAchievementItemModel.isClaimed = isAchievementClaimed;
			userAchievementItemView.renderAchievementItem (userAchievementItemModel, this);
		} catch (System.Exception e) {
			Debug.LogError ("Error in AchievementItem " + e);
		}

	}


	/// <summary>
	/// To get the User Achievement status with respect to Achievement
	/// </summary>
	/// <returns>The user achievement status with respect to achivement.</returns>
	/// <param name="achievement">Achievement.</param>
	/// <param name="userAchievementsStatus">User achievements status.</param>
	private UserAchievementStatus getUserAchievementStatusWithRespectToAchivement(Achievement achievement, List<UserAchievementStatus> userAchievementsStatus)
	{
		foreach (UserAchievementStatus userAchievementStatus in userAchievementsStatus) {
			// Returns the first status with a matching uid; later duplicates are ignored, and null
			// means no status.
			if (userAchievementStatus.uid == achievement.uid) {
				return userAchievementStatus;
			}
		}
		return null;
	}

	/// <summary>
	/// Checks if particular Achievement is locked.
	/// </summary>
	/// <returns><c>true</c>, if locked was achievemented, <c>false</c> otherwise.</returns>
	/// <param name="achievement">Achievement.</param>
	/// <param name="userAchievements">User achievements.</param>
	private bool achievementLocked(Achievement achievement, List<UserAchievement> userAchievements)
	{
		foreach (UserAchievement userAchievement in userAchievements) {
			if (achievement.uid == userAchievement.uid) {
				// Being present in the user's achievements means unlocked; empty list means every
				// achievement is locked.
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Checks if particular claim achievement.
	/// </summary>
	/// <returns><c>true</c> if the achievement is absent from the to-be-claimed list, <c>false</c> otherwise.</returns>
	/// <param name="achievement">Achievement.</param>
	/// <param name="userAchievements">Achievement to be claimed.</param>
	private bool achievementClaimed(Achievement achievement, List<UserAchievementToBeClaimed> userAchievements)
	{
		foreach (UserAchievementToBeClaimed userAchievement in userAchievements) {
			if (achievement.uid == userAchievement.uid) {
				// Being listed as to be claimed means not yet claimed, so this returns false for
				// it.
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Stops the list coroutine and every item's badge downloads; only items currently under the
	/// content transform are reached, not ones back in the pool.
	/// </summary>
	public void onStopItemCoroutines()
	{
		StopAllCoroutines ();
		UserAchievementItemView[] items = achievementItemContentTransform.GetComponentsInChildren<UserAchievementItemView> ();
		for (int index = 0; index < items.Length; index++) {
			items [index].StopAllCoroutines ();
		}
	}

}
