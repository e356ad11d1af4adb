/*
 * Keeps the user's achievement state on the main model in step with server messages. A full load
 * replaces the whole unlocked model. A single unlock appends the uid, looks the achievement up in
 * the catalogue and announces it to marketing automation and, when found, as a user reward. Status
 * and to-be-claimed messages update their lists. The per-message handlers read
 * mainModel.userAchievementsUnlockedModel, so they rely on it having been set, either from
 * getInitialUserAchievementsUnlocked or by a full load.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserAchievementsUnlockedUpdates {

  public static UserAchievementsUnlockedModel getInitialUserAchievementsUnlocked() {
    // Empty lists rather than nulls let later handlers add to them before any full load arrives.
    return new UserAchievementsUnlockedModel() {
      userAchievements = new List<UserAchievement>(),
      userAchievementsStatus = new List<UserAchievementStatus>(),
      userAchievementsToBeClaimed = new List<UserAchievementToBeClaimed>()
    };
  }

  //Update Initial Achievements Unlocked 
  public static void updateUserAchievementsUnlocked (MainModel mainModel, ChannelResponse response) {
    JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      Debug.Log ("updateUserAchievementsUnlocked" + respObject.ToString ());
      try {
        // The whole response object is deserialized, so its keys must match
        // UserAchievementsUnlockedModel.
        string json = response.data ["response"].ToString ();
        mainModel.userAchievementsUnlockedModel = JsonConvert.DeserializeObject<UserAchievementsUnlockedModel> (json);
        // Set only when deserialization succeeds.
        mainModel.hasFullAchievements = true;
        Debug.Log ("User Achievements JSON: " + response.data.ToString ());
      } catch {
        Debug.LogError ("Invalid User Achievements JSON: " + response.data.ToString ());
      }
    }
  }

  //Updates when new Achievement is unlocked on client runtime
  public static void updateUserAchievementsUnlockedOnNewUnlock (MainModel mainModel, ChannelResponse response) {
    JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      Debug.Log ("updateUserAchievementsUnlockedOnNewUnlock" + respObject.ToString ());
      try {
        string achievementUID = response.data ["response"] ["achievement"] ["uid"].ToString ();

        // Only the uid is filled in, and the entry is appended without checking for an existing
        // one with the same uid.
        UserAchievement userAchievement = new UserAchievement ();
        userAchievement.uid = achievementUID;

        mainModel.userAchievementsUnlockedModel.userAchievements.Add (userAchievement);

        BroadcastNewUserAchievementUnlocked(mainModel, achievementUID);
      } catch (Exception e) {
        Debug.LogError ("Exception when new achievement unlocked " + e.ToString ());
      }
    }
  }

  public static void BroadcastNewUserAchievementUnlocked(MainModel mainModel, string achievementUID) {
    // Needs the catalogue in mainModel.achievementsModel; a uid it does not list yields null.
    Achievement achievement = getAchievementFromAchievementsModel (mainModel, achievementUID);

    // Sent even when the lookup found nothing, whereas the reward below is skipped for a null
    // achievement.
    AchievementsMAUpdates.BroadcastAchievementUnlockedMAEvent(achievement);

    BroadcastAchievementUnlockedEvent(achievement);
  }

  private static Achievement getAchievementFromAchievementsModel(MainModel mainModel, string achievementUID) {
    AchievementsModel achievementsModel = mainModel.achievementsModel;
    // Returns the first catalogue entry whose uid matches, or null after a full scan.
    foreach (Achievement achievement in achievementsModel.achievements) {
      if(achievement.uid == achievementUID) {
        return achievement;
      }
    }
    return null;
  }

  private static void BroadcastAchievementUnlockedEvent (Achievement achievement) {
    if(achievement == null) {
      return;
    }
    UserRewardModel userRewardModel = new UserRewardModel ();
    userRewardModel.userRewardType = UserRewardType.ACHIEVEMENT_REWARD;

    // Copies just the display fields the reward needs, so later assignments to the catalogue entry
    // do not reach it.
    AchievementUnlockModel achievementUnlockModel = new AchievementUnlockModel ();
    achievementUnlockModel.uid = achievement.uid;
    achievementUnlockModel.name = achievement.name;
    achievementUnlockModel.unlockedSmallImageURL = achievement.unlockedSmallImageURL;
    achievementUnlockModel.unlockedBigImageURL = achievement.unlockedBigImageURL;

    userRewardModel.data = achievementUnlockModel;

    PubSub.Broadcast (PubSubSubscriptionsType.USER_REWARDS, userRewardModel);
  }

  //Update Achievements Status when its progress is changed
  public static void updateUserAchievementsStatusUnlockedOnNewUnlock (MainModel mainModel, ChannelResponse response) {
    // Logged before the success check, so failed responses are logged here too.
    Debug.Log ("User AchievementsStatus Update JSON: " + response.data.ToString ());

    JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      try {
        string json = response.data ["response"].ToString ();
        UserAchievementStatusNewUpdateModel userAchievementsStatusUpadateModel = JsonConvert.DeserializeObject<UserAchievementStatusNewUpdateModel> (json);

        // Merges by uid: a matching entry is removed and the update appended, and a new uid is
        // appended. With existing [A, B, C] and update [B2, D], the list becomes [A, C, B2, D], so
        // updated entries move to the end.
        List<UserAchievementStatus> existingUserAchievementsStatus = mainModel.userAchievementsUnlockedModel.userAchievementsStatus;
        List<UserAchievementStatus> updatedUserAchievementsStatus = userAchievementsStatusUpadateModel.userAchievementsStatus;

        // If an update lists the same uid twice, the second replaces the first, because the first
        // was already appended.
        for (int index = 0; index < updatedUserAchievementsStatus.Count; index++) {
          UserAchievementStatus updateUserAchievementStatus = updatedUserAchievementsStatus [index];
          string updatedStatusUID = updateUserAchievementStatus.uid;

          bool existingFound = false;

          for (int existingIndex = 0; existingIndex < existingUserAchievementsStatus.Count; existingIndex++) {
            UserAchievementStatus existingUserAchievementStatus = existingUserAchievementsStatus [existingIndex];
            string existingStatusUID = existingUserAchievementStatus.uid;

            if (updatedStatusUID == existingStatusUID) {
              existingFound = true;
              // The break ends the scan right after the removal, so shifted indices are never
              // visited.
              existingUserAchievementsStatus.RemoveAt (existingIndex);
              existingUserAchievementsStatus.Add (updateUserAchievementStatus);
              break;
            }
          }
          if (!existingFound) {
            existingUserAchievementsStatus.Add (updateUserAchievementStatus);
          }
        }
        mainModel.userAchievementsUnlockedModel.userAchievementsStatus = existingUserAchievementsStatus;
      }

      catch (Exception e) {
        Debug.LogError ("Exception when new achievement status update: " + e.ToString ());
      }
    }
  }

  //Update Achievements to be claim updates everytime when achievements progress is changed
  public static void updateUserAchievementsToBeClaim (MainModel mainModel, ChannelResponse response) {
    Debug.Log ("User Achievement claim update: " + response.data.ToString ());
    JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      try {
        string json = response.data ["response"].ToString ();
        UserAchievementToBeClaimUpdate userAchievementsStatusUpadateModel = JsonConvert.DeserializeObject<UserAchievementToBeClaimUpdate> (json);
        // Replaces the to-be-claimed list as a whole rather than merging.
        mainModel.userAchievementsUnlockedModel.userAchievementsToBeClaimed = userAchievementsStatusUpadateModel.userAchievementsToClaim;
      } catch {
        Debug.LogError ("Invalid User Achievements Claim update JSON: " + response.data.ToString ());
      }
    }
  }
}
