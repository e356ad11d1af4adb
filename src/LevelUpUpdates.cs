/*
 * Turns server level-up channel responses into client state. handleLevelUp parses the level_update
 * payload, stores its claims on the main model, publishes a level-up reward on USER_REWARDS and
 * then a marketing-automation level-up event. handleLevelUpClaims only replaces the claims. Both
 * write mainModel.levelUpClaimsModel, so whichever message arrives last decides its value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class LevelUpUpdates {

  public static void handleLevelUp (MainModel mainModel, ChannelResponse response) {
    JObject respObject = response.data;
    // The success cast sits outside the try, so a response without a success field throws to the
    // caller instead of being logged.
    bool success = (bool) respObject ["success"];
    if (success) {
      Debug.Log ("Level Up " + respObject.ToString ());
      try {
        string json = response.data ["response"] ["level_update"].ToString ();
        LevelUpModel levelUpModel = JsonConvert.DeserializeObject<LevelUpModel> (json);
        UserRewardModel userRewardModel = new UserRewardModel ();
        userRewardModel.userRewardType = UserRewardType.LEVELUP_REWARD;
        userRewardModel.data = levelUpModel;

        mainModel.levelUpClaimsModel = levelUpModel.levelUpClaims;

        // An exception thrown by a subscriber during this broadcast also lands in the catch below
        // and is logged as invalid JSON.
        PubSub.Broadcast (PubSubSubscriptionsType.USER_REWARDS, userRewardModel);

        UserStatsMAEvents.BroadcastUserLevelUpMAEvent (levelUpModel.currentLevel);
      } catch {
        Debug.LogError ("Invalid Levelup Model Mesage JSON: " + response.data.ToString ());
      }
    }
  }

  public static void handleLevelUpClaims (MainModel mainModel, ChannelResponse response) {
    JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      Debug.Log ("Level Up Claims" + respObject.ToString ());
      try {
        string json = response.data ["response"] ["levelup_claims"].ToString ();
        LevelUpClaimsModel levelUpClaimsModel = JsonConvert.DeserializeObject<LevelUpClaimsModel> (json);
        mainModel.levelUpClaimsModel = levelUpClaimsModel;
      } catch {
        Debug.LogError ("Invalid Levelup Claims Model Mesage JSON: " + response.data.ToString ());
      }
    }
  }
}
