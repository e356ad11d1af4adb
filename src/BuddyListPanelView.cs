/*
 * Sets up the buddy-list screen: it renders the three tabs, each with its own handler, prepares
 * the referral share view and binds the back button to the Home scene. Each tab handler shows its
 * panel and hides the other two through their canvas groups. The friends tab re-renders its panel
 * instead of just showing it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BuddyListPanelView : MonoBehaviour
{
    public BuddyListTabsView buddyListTabsView;

    public FriendsListPanelView friendsListPanelView;
    public RequestListPanelView requestListPanelView;
    public ReferralPanelView referralPanelView;
    public Button exitToLobby;

    public void onRenderBuddyListPanelView()
    {
        buddyListTabsView.renderBuddyListTabsView(onFriendsTabClicked, onRequestTabClicked, onReferralTabClicked);
        referralPanelView.renderShareAndInviteView();
        setBackButtonListener();
    }

    private void onFriendsTabClicked()
    {
        friendsListPanelView.onRenderPanel();
        requestListPanelView.onSetCanvasGroup(false);
        referralPanelView.onSetCanvasGroup(false);
    }

    private void onRequestTabClicked()
    {
        requestListPanelView.onSetCanvasGroup(true);
        friendsListPanelView.onSetCanvasGroup(false);
        referralPanelView.onSetCanvasGroup(false);
    }

    private void onReferralTabClicked()
    {
        referralPanelView.onSetCanvasGroup(true);
        friendsListPanelView.onSetCanvasGroup(false);
        requestListPanelView.onSetCanvasGroup(false);
    }

    private void setBackButtonListener()
    {
        // Clearing first keeps repeated renders from adding extra click handlers to the button.
        exitToLobby.onClick.RemoveAllListeners();
        exitToLobby.onClick.AddListener(() =>
        {
            onBackClicked();
        });
    }

    private void onBackClicked()
    {
        SceneManager.LoadScene("Home");
    }
}
