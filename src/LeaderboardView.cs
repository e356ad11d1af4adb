/*
 * Each time the object is enabled, it reports the leaderboard screen to analytics. It then asks
 * the panel view to render, passing onEnableSharePanelView as the callback that fills the
 * rank-share panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class LeaderboardView : MonoBehaviour
{
    public LeaderboardPanelView leaderboardPanelView;
    public LeaderboardRankSharePanelView leaderboardRankSharePanelView;

    private void OnEnable()
    {
        GAUpdates.BroadcastScreen("LEADERBOARD_SCREEN");
        leaderboardPanelView.onRenderPanelView(onEnableSharePanelView);
    }

    void onEnableSharePanelView()
    {
        // All three share-panel inputs are read from the shared MainModel at callback time, not
        // when the view was enabled.
        MainModel model = MainUpdates.instance.mainModel;
        UserProfile profile = model.userProfile;
        UserLevelModel levelModel = model.userStatsModel.userLevel;
        LeaderboardRankModel leaderboardRankModel = model.leaderboardRankModel;
        leaderboardRankSharePanelView.onEnableShareView(profile, leaderboardRankModel, levelModel);
    }
}
