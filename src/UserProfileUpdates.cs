/*
 * Applies server user-profile and currency messages to mainModel.userProfile and mirrors each
 * change as a marketing-automation event.
 */
using Newtonsoft.Json;
using UnityEngine;

public class UserProfileUpdates {

  public static UserProfile getInitialModel () {
    UserProfile model = new UserProfile ();

    return model;
  }

  public static void updateUserProfile (MainModel mainModel, ChannelResponse response) {

    Newtonsoft.Json.Linq.JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
        try {
          var json = response.data["response"]["user"].ToString();
          // PopulateObject writes only the keys present in the JSON into the existing profile, so
          // other fields stay and references held elsewhere see the change.
          JsonConvert.PopulateObject (json, mainModel.userProfile);
          UserProfileMAEvents.BroadcastUserProfileUpdatedMAEvent(mainModel.userProfile);
        }
        catch {
            Debug.LogError ("Invalid User Profile Update JSON :" + response.data.ToString ());
        }
    }
  }

  public static void updateChipsAndGolds (MainModel mainModel, ChannelResponse response) {

    Newtonsoft.Json.Linq.JObject respObject = response.data;
    bool success = (bool) respObject ["success"];
    if (success) {
      // A missing or null key converts to a null long?. For chips 500 with golds absent, chips
      // becomes 500, golds stays, and the event gets (500, null).
      long? chips = (long?) response.data ["response"] ["user_chips"] ["chips"];
      long? golds = (long?) response.data ["response"] ["user_chips"] ["golds"];

      // Absent values keep the stored amounts.
      if (chips.HasValue) mainModel.userProfile.chips = chips;
      if (golds.HasValue) mainModel.userProfile.golds = golds;

      UserProfileMAEvents.BroadcastUserChipsGoldsUpdatedMAEvent(chips, golds);
    }
  }
}
