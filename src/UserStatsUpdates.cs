/*
 * Supplies the starting user stats and replaces them from user_stats channel messages. It then
 * publishes the combined user and tournament stats for marketing automation.
 */
using Newtonsoft.Json;
using UnityEngine;

public class UserStatsUpdates {

  public static UserStatsModel getInitialStatsModel () {
    UserStatsModel model = new UserStatsModel ();
    // Non-null sub-models at level 1, with next level 2, let readers use the stats before the
    // server sends any.
    model.userLevel = new UserLevelModel ();
    model.userLevel.currentLevel = 1;
    model.userLevel.nextLevel = 2;
    model.userWins = new UserWinsModel ();
    model.userBestHand = new UserBestHandModel ();
    return model;
  }

  public static void updateUserStats (MainModel mainModel, ChannelResponse response) {
    Newtonsoft.Json.Linq.JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      try {
        string json = response.data ["response"] ["user_stats"].ToString ();
        // The whole model is replaced, not merged, so sub-models are null when the payload omits
        // them.
        mainModel.userStatsModel = JsonConvert.DeserializeObject<UserStatsModel> (json);

        UserStatsMAEvents.BroadcastUserStatsMAEvent(mainModel.userStatsModel, mainModel.tournamentStatsModel);
      } catch {
        Debug.LogError ("Invalid User Stats JSON: " + response.data.ToString ());
      }
    }
  }

}
