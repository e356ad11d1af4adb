/*
 * Static helpers that keep the client's bonus state in step with server replies and announce bonus
 * outcomes. getInitialModel supplies fixed defaults. updateUserBonus replaces MainModel's whole
 * bonus model from a reply, while updateClaimBonus and updateUserDailyBonus patch single fields of
 * the model already held. Each update acts only when the reply's success flag is true. The
 * Broadcast methods build a snackbar message and publish it on the SNACKBAR pub-sub channel: green
 * for bonus and dynamic text, red for errors.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using System;

public class BonusUpdates : MonoBehaviour
{
  /// <summary>
  /// Default model used before the server has answered. The daily bonus starts with 0 seconds to
  /// wait, so DailyBonusController treats it as ready at once. The referral and referred models are
  /// created empty, leaving their amounts null, and the first-open connect and fortune wheel
  /// entries stay null.
  /// </summary>
  public static UserBonusModel getInitialModel()
  {
    UserBonusModel model = new UserBonusModel();
    model.userDailyBonusModel = new UserDailyBonusModel();
    model.userDailyBonusModel.chips = 5000;
    model.userDailyBonusModel.timeToNextBonusInSeconds = 0;
    model.userSlotMachineBonusModel = new UserSlotMachineBonusModel();
    model.userSlotMachineBonusModel.minChips = 2000;
    model.userSlotMachineBonusModel.maxChips = 50000;
    model.userSlotMachineBonusModel.goldsRequired = 1;
    model.facebookConnectBonusModel = new FacebookConnectBonusModel();
    model.facebookConnectBonusModel.chips = 50000;
    model.facebookConnectBonusModel.golds = 0;
    model.referralBonusModel = new ReferralBonusModel();
    model.referredBonusModel = new ReferredBonusModel();
    model.shareBonusModel = new ShareBonusModel();
    model.shareBonusModel.chips = 5000;
    model.shareBonusModel.golds = 0;
    model.videoWatchBonusModel = new VideoWatchBonusModel();
    model.videoWatchBonusModel.chips = 10000;
    model.videoWatchBonusModel.golds = 0;
    model.welcomeBonusModel = new WelcomeBonusModel();
    model.welcomeBonusModel.chips = 30000;
    model.welcomeBonusModel.golds = 1;
    return model;
  }

  public static void updateUserBonus(MainModel mainModel, ChannelResponse response)
  {
    JObject webSocketMessage = response.data;
    bool success = (bool)webSocketMessage["success"];
    if (success == true) {
      try {
        // The reply's 'response' object is turned back into text and parsed into a new
        // UserBonusModel. That model replaces the old one outright, so sections the server omits
        // become null instead of keeping earlier values.
        string jsonString = webSocketMessage["response"].ToString();
        UserBonusModel userBonusModel = JsonConvert.DeserializeObject<UserBonusModel>(jsonString);
        mainModel.userBonusModel = userBonusModel;
      }
      catch (Exception e) {
        Debug.LogError("Invalid Bonus JSON: " + response.data.ToString() + " " + e.ToString());
      }
    }
  }

  public static void updateClaimBonus(MainModel mainModel, ChannelResponse response)
  {
    JObject webSocketMessage = response.data;
    bool success = (bool)webSocketMessage["success"];
    if (success == true) {
      try {
        string jsonString = webSocketMessage["response"].ToString();
        UpdateClaimBonusModel updateClaimBonusModel = JsonConvert.DeserializeObject<UpdateClaimBonusModel>(jsonString);
        // Only the welcome eligibility flag is copied; nothing changes when no model is held yet
        // or the reply has no welcome section.
        if (mainModel.userBonusModel != null)
        {
          WelcomeBonusModel welcomeBonusModel = mainModel.userBonusModel.welcomeBonusModel;
          UpdateClaimWelcomeBonusModel updateClaimWelcomeBonusModel = updateClaimBonusModel.updateClaimWelcomeBonusModel;
          if (welcomeBonusModel != null && updateClaimWelcomeBonusModel != null)
          {
            welcomeBonusModel.eligible = updateClaimWelcomeBonusModel.isEligible;
          }
        }
      }
      catch {
        Debug.LogError("Invalid Welcome Bonus JSON: " + response.data.ToString());
      }
    }
  }

  /// <summary>
  /// Unlike the two methods above, this one changes the passed model in place and runs outside any
  /// try block. It expects userDailyBonusModel to be set and the reply to carry
  /// response.time_to_next_bonus_in_seconds.
  /// </summary>
  public static void updateUserDailyBonus(UserBonusModel userBonusModel, ChannelResponse response)
  {
    if (userBonusModel == null)
      return;
    JObject webSocketMessage = response.data;
    bool success = (bool)webSocketMessage["success"];
    if (success == true) {
      long newTime = (long) webSocketMessage["response"]["time_to_next_bonus_in_seconds"];
      userBonusModel.userDailyBonusModel.timeToNextBonusInSeconds = newTime;
    }
  }

  public static void BroadcastBonusReceivedSnackbarMessage(BonusSnackbarModel bonusSnackBarModel){
    SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
    snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
    // The text comes from SnackbarMessages, chosen by the bonus type.
    snackbarMessageModel.data = SnackbarMessages.getBonusMessage(bonusSnackBarModel.type);
    snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_GREEN;
    PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
  }

  public static void BroadcastVideoWatchErrorSnackbarMessage(){
    SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
    snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
    snackbarMessageModel.data = "Oops! Something went wrong. Feel free to try again";
    snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_RED;
    PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
  }

  public static void BroadcastUnknownErrorSnackbarMessage(){
    SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
    snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
    snackbarMessageModel.data = "Oops! Something went wrong. Let us look into it";
    snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_RED;
    PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
  }

  public static void BroadcastDynamicSnackbarMessage(string message){
    SnackbarMessageModel snackbarMessageModel = new SnackbarMessageModel();
    snackbarMessageModel.type = SnackbarMessageType.MESSAGE_SNACKBAR;
    snackbarMessageModel.data = message;
    snackbarMessageModel.bgColor = SnackbarBackgroundColor.SNACKBAR_GREEN;
    PubSub.Broadcast(PubSubSubscriptionsType.SNACKBAR, snackbarMessageModel);
  }
}
