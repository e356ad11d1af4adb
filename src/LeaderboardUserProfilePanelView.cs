using UnityEngine;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Leaderboard user profile panel view.
/// </summary>
public class LeaderboardUserProfilePanelView : MonoBehaviour {

    /// <summary>
    /// The leaderboard user profile info.
    /// </summary>
    public LeaderboardUserProfileInfo leaderboardUserProfileInfo;

    /// <summary>
    /// The leaderboard player stats info.
    /// </summary>
    public LeaderboardUserProfileStatsInfo leaderboardPlayerStatsInfo;

    /// <summary>
    /// The user profile rect transform.
    /// </summary>
    public RectTransform userProfileRectTr;

    /// <summary>
    /// The user profile view canvas group.
    /// </summary>
    public CanvasGroup userProfileViewCanvasGroup;

    /// <summary>
    /// The loading panel.
    /// </summary>
    public GameObject loadingPanel;

    /// <summary>
    /// The server channel event delegate.
    /// </summary>
    ServerChannelEventDelegate serverChannelEventDelegate;

    /// <summary>
    /// The last user profile.
    /// </summary>
    GameplayProfile lastUserProfile;

    /// <summary>
    /// Set when a profile reply could not be shown, so the loader is hidden on the main thread.
    /// </summary>
    bool profileFailed;
        
    /// <summary>
    /// The seq.
    /// </summary>
    Sequence seq;

    /// <summary>
    /// The start position.
    /// </summary>
    Vector2 startPosition = new Vector2 (0f, 100f);

    /// <summary>
    /// The end position.
    /// </summary>
    Vector2 endPosition = new Vector2 (0f,-80f);

	/// <summary>
	/// Subscriptions are made on enable and removed in OnDisable so a hidden panel never reacts to
	/// profile replies or clicks.
	/// </summary>
	void OnEnable () {
        serverChannelEventDelegate = new ServerChannelEventDelegate (onUpdate);
        PubSub.Subscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
        RankListItem.onProfileClicked += OnProfileClicked;
        LeaderboardPanelView.onPanelClicked += OnPanelClicked;
        // Each enable starts hidden and off-screen with the loader showing.
        resetUserProfileView();
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable () {
        PubSub.Unsubscribe(PubSubSubscriptionsType.SERVER_CHANNEL_EVENT, serverChannelEventDelegate);
		RankListItem.onProfileClicked -= OnProfileClicked;
        LeaderboardPanelView.onPanelClicked -= OnPanelClicked;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // Profiles arrive through the server event callback; they are rendered here on the main
        // thread, and the profile is cleared so it renders once.
        if (lastUserProfile != null) {
            onRenderPanelView(lastUserProfile);
            lastUserProfile = null;
        }
        if (profileFailed) {
            profileFailed = false;
            loadingPanel.SetActive(false);
        }
    }

    #region LeaderboardPlayerStatsView
    /// <summary>
    /// Ons the render panel view.
    /// </summary>
    /// <param name="profile">Profile.</param>
    public void onRenderPanelView (GameplayProfile profile)
	{
        leaderboardUserProfileInfo.renderUserProfileInfo(profile);
		leaderboardPlayerStatsInfo.renderPlayerStatsInfo (profile);

        // The entry animation plays only when the panel is hidden, so showing a second profile
        // while one is open updates it in place.
        if (userProfileViewCanvasGroup.alpha == 0f)
        {
            onPanelEntryAnim();
        }

        setActiveUserProfileCanvasGroup(true);
		loadingPanel.SetActive (false);
    }
    #endregion


    /// <summary>
    /// Ons the update.
    /// </summary>
    /// <param name="serverChannelEvent">Server channel event.</param>
    void onUpdate(ServerChannelEvent serverChannelEvent)
    {
        if (serverChannelEvent.eventType == ServerChannelEventType.GameplayProfileReply) {
            ChannelResponse response = (ChannelResponse)serverChannelEvent.data;
            onGameplayProfile(response);
        }
    }

    /// <summary>
    /// Ons the profile clicked.
    /// </summary>
    void OnProfileClicked()
    {
        // Shows the loader right away; it stays up until the profile reply is rendered or fails.
        loadingPanel.SetActive(true);
    }

    /// <summary>
    /// Ons the gameplay profile.
    /// </summary>
    /// <param name="response">Response.</param>
    void onGameplayProfile (ChannelResponse response)
	{
		JObject response_obj = response.data;

		// A missing or non-boolean "success" field throws outside the try.
		bool isSuccess = (bool)response_obj ["success"];

		if(isSuccess){
			try{
				string gameplayProfileStr = response.data["response"]["gameplay_profile"].ToString();
                Debug.Log(gameplayProfileStr);
                GameplayProfile uProfile = JsonConvert.DeserializeObject<GameplayProfile> (gameplayProfileStr);

                lastUserProfile = uProfile;

                    
			}catch(System.Exception e){
				Debug.LogError("Invalid Leaderboard User Profile JSON: " + e.Message);
				profileFailed = true;
			}
		}else{
			profileFailed = true;
		}
	}

    #region Anim
    /// <summary>
    /// Ons the panel entry anim.
    /// </summary>
    void onPanelEntryAnim()
    {
        // The running tween is killed first so entry and exit animations never fight over the
        // position. Kill on a null seq is an extension call that tolerates null.
        seq.Kill();
        seq = DOTween.Sequence();

        seq.Append (userProfileRectTr.DOAnchorPos (endPosition, 0.5f))
            .SetEase (Ease.InOutSine);

        
    }

    /// <summary>
    /// Ons the panel exit anim.
    /// </summary>
    void onPanelExitAnim()
    {
        seq.Kill();
        seq = DOTween.Sequence();

        seq.Append (userProfileRectTr.DOAnchorPos (startPosition, 0.5f))
            .SetEase (Ease.InOutSine)
            .OnComplete (resetUserProfileView);

    }

    /// <summary>
    /// On panel clicked.
    /// </summary>
    void OnPanelClicked()
    {
        // Only a fully visible panel exits; alpha is only ever set to exactly 0 or 1.
        if (userProfileViewCanvasGroup.alpha == 1f)
        {
            onPanelExitAnim();
        }
    }

    /// <summary>
    /// Resets the user profile view.
    /// </summary>
    void resetUserProfileView()
    {
        userProfileRectTr.anchoredPosition = startPosition;
        loadingPanel.SetActive(true);
        setActiveUserProfileCanvasGroup(false);
    }

    /// <summary>
    /// Sets the active user profile canvas group.
    /// </summary>
    /// <param name="isTrue">If set to <c>true</c> is true.</param>
    void setActiveUserProfileCanvasGroup(bool isTrue)
    {
        // Converts true to 1 and false to 0, making the group fully visible or fully transparent.
        userProfileViewCanvasGroup.alpha = System.Convert.ToSingle(isTrue);
    }
    #endregion
}
