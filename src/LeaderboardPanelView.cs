using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaderboard panel view.
/// </summary>
public class LeaderboardPanelView : MonoBehaviour {

    /// <summary>
    /// The rank list.
    /// </summary>
    public RankListView rankListView;

    /// <summary>
    /// The leaderboard toggle switch.
    /// </summary>
    public LeaderboardToggleSwitch leaderboardToggleSwitch;

    /// <summary>
    /// The error message panel.
    /// </summary>
    public GameObject errorMsgPanel;

    /// <summary>
    /// The share button.
    /// </summary>
    public Button shareButton;

    /// <summary>
    /// The panel button.
    /// </summary>
    public Button panelButton;

    /// <summary>
    /// The back button.
    /// </summary>
    public Button backButton;


    #region Delegates

    /// <summary>
    /// Raises the panel clicked event.
    /// </summary>
    public delegate void OnPanelClicked();

    /// <summary>
    /// On panel clicked.
    /// </summary>
    public static OnPanelClicked onPanelClicked;

    #endregion

    /// <summary>
    /// The leader model.
    /// </summary>
    LeaderboardModel leaderModel;


    /// <summary>
    /// The has leaderboard value.
    /// </summary>
    bool hasLeaderboardValue;



    #region LeaderboardView Builder

  

    /// <summary>
    /// Ons the render panel view.
    /// </summary>
    /// <param name="onShareAction">On share action.</param>
    public void onRenderPanelView (Action onShareAction)
	{
		// Toggle listeners are wired before the fetch, so a toggle change can reach onToggleUpdate
		// while leaderModel is still null.
		leaderboardToggleSwitch.onRenderToggleSwitches (onToggleUpdate);
		onFetchLeaderboardInfoFromServer ();

		onSetShareButtonListener (onShareAction);
        onSetBackButtonListener();
        onSetPanelButtonListener();

    }

    /// <summary>
    /// Ons the fetch leaderboard info from server.
    /// </summary>
    void onFetchLeaderboardInfoFromServer ()
	{
		ClientChannelEvent clientEvent = LobbyChannel.getLeaderboardInfo ();
		// Every fetch shows the loading message; each callback below hides it, so one show is
		// paired with one hide per attempt.
		ProgressLoadingUpdates.BroadcastShowMessage ();
        new LobbyGetLeaderboardInfoApi().getLeaderboardInfo (clientEvent, onFetchingLeadboardSuccess, onFetchingLeaderboardError, onFetchingLeaderboardTimeout);
    }

    /// <summary>
    /// Ons the fetching leadboard success.
    /// </summary>
    /// <param name="channelResponse">Channel response.</param>
    void onFetchingLeadboardSuccess (ChannelResponse channelResponse)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();

        // This callback may arrive off the main thread; it only stores the result and raises a
        // flag, and Update does the UI work.
        leaderModel = LeaderboardUpdate.updateLeaderboard(channelResponse);
        // Set even when updateLeaderboard returned null; onRenderLeaderboardRanksList handles the
        // null case.
        hasLeaderboardValue = true;
    }

    /// <summary>
    /// Ons the fetching leaderboard error.
    /// </summary>
    /// <param name="channelResponse">Channel response.</param>
    void onFetchingLeaderboardError (ChannelResponse channelResponse)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
	}

	/// <summary>
	/// Ons the fetching leaderboard timeout.
	/// </summary>
	/// <param name="channelResponse">Channel response.</param>
	void onFetchingLeaderboardTimeout (ChannelResponse channelResponse)
	{
		ProgressLoadingUpdates.BroadcastHideMessage ();
		// A timeout retries with no limit, so a server that keeps timing out keeps the loading
		// message cycling.
		onFetchLeaderboardInfoFromServer ();
	}

	/// <summary>
	/// Ons the set share button listener.
	/// </summary>
	/// <param name="onShareAction">On share action.</param>
	void onSetShareButtonListener (Action onShareAction)
	{
		// Clearing first keeps repeated calls from stacking duplicate listeners.
		shareButton.onClick.RemoveAllListeners ();
		shareButton.onClick.AddListener (() => onShareButtonClicked (onShareAction));
	}

	/// <summary>
	/// Ons the share button clicked.
	/// </summary>
	/// <param name="onShareAction">On share action.</param>
	void onShareButtonClicked (Action onShareAction)
	{
		if (onShareAction != null) {
            onShareAction ();
		}
	}

    /// <summary>
	/// Ons the panel button listener.
	/// </summary>
    void onSetPanelButtonListener()
    {
        panelButton.onClick.RemoveAllListeners();
        panelButton.onClick.AddListener(onPanelButtonClicked);
    }

    /// <summary>
    /// Ons the panel button clicked.
    /// </summary>
    void onPanelButtonClicked()
    {
        if(onPanelClicked != null)
        {
            onPanelClicked();
        }
    }

    /// <summary>
	/// Ons the back button listener.
	/// </summary>
    void onSetBackButtonListener()
    {
        backButton.onClick.RemoveAllListeners();
        backButton.onClick.AddListener(onBackButtonClicked);
    }

    /// <summary>
    /// Ons the back button clicked.
    /// </summary>
    void onBackButtonClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        SceneManager.LoadScene("Home");
    }

    #endregion

    #region Leaderboard Update
    /// <summary>
    /// Ons the toggle update.
    /// </summary>
    void onToggleUpdate ()
	{
		EffectsUpdates.BroadcastButtonClickSound ();

		if (leaderModel == null) {
			return;
		}

		if (leaderboardToggleSwitch.regionalToggleItem.toggleButton.isOn) {
			// Reads leaderModel directly; the null case before the first successful fetch
			// returns above.
			rankListView.RenderList (leaderModel.countryUserRankList);
        }
        else if (leaderboardToggleSwitch.worldWideToggleItem.toggleButton.isOn) {
			rankListView.RenderList (leaderModel.globalRankList);
        }
    }
    #endregion

    #region LeaderboardView Entry Point

    /// <summary>
    /// Polls the flag each frame so UI changes run on Unity's main thread; clearing it afterwards
    /// renders each fetch once.
    /// </summary>
    void Update()
    {
        if (hasLeaderboardValue)
        {
            onRenderLeaderboardRanksList();
            hasLeaderboardValue = false;
        }
    }

    /// <summary>
    /// Ons the render leaderboard ranks list.
    /// </summary>
    void onRenderLeaderboardRanksList()
    {
        if (leaderModel == null)
        {
            return;
        }

        // With both lists empty, the toggles are locked and sharing is hidden, because there is no
        // rank to show or share.
        if (leaderModel.globalRankList.Count == 0 && leaderModel.countryUserRankList.Count == 0) {
			rankListView.onDisableRankList();
            errorMsgPanel.SetActive (true);
            leaderboardToggleSwitch.regionalToggleItem.toggleButton.interactable = false;
            leaderboardToggleSwitch.worldWideToggleItem.toggleButton.interactable = false;
            shareButton.gameObject.SetActive (false);
		}else if(leaderModel.globalRankList.Count > 0 || leaderModel.countryUserRankList.Count > 0)
        {
			shareButton.gameObject.SetActive (true);
			errorMsgPanel.SetActive (false);

			// When only one list has entries, both toggles are locked and the one with data is
			// forced on, so the user cannot switch to an empty list.
			if (leaderModel.globalRankList.Count > 0 && leaderModel.countryUserRankList.Count == 0) {
				rankListView.RenderList (leaderModel.globalRankList);
                    
				leaderboardToggleSwitch.regionalToggleItem.toggleButton.interactable = false;
				leaderboardToggleSwitch.worldWideToggleItem.toggleButton.interactable = false;
				leaderboardToggleSwitch.worldWideToggleItem.toggleButton.isOn = true;

			} else if (leaderModel.countryUserRankList.Count > 0 && leaderModel.globalRankList.Count == 0) {
                rankListView.RenderList (leaderModel.countryUserRankList);

				leaderboardToggleSwitch.regionalToggleItem.toggleButton.interactable = false;
				leaderboardToggleSwitch.worldWideToggleItem.toggleButton.interactable = false;
				leaderboardToggleSwitch.regionalToggleItem.toggleButton.isOn = true;

			} else if (leaderModel.countryUserRankList.Count > 0 && leaderModel.globalRankList.Count > 0) {
				// When both lists have entries, the regional list is the default view.
				rankListView.RenderList (leaderModel.countryUserRankList);

				leaderboardToggleSwitch.regionalToggleItem.toggleButton.interactable = true;
				leaderboardToggleSwitch.worldWideToggleItem.toggleButton.interactable = true;
				leaderboardToggleSwitch.regionalToggleItem.toggleButton.isOn = true;
			}
		}
	}
	#endregion
}
