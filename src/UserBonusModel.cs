/*
 * Complete bonus state parsed from the server's bonus reply, with one section per bonus kind keyed
 * by snake_case JSON names. Any section the reply omits is left null.
 */
using Newtonsoft.Json;

[System.Serializable]
public class UserBonusModel
{
  [JsonProperty("welcome_bonus")]
  public WelcomeBonusModel welcomeBonusModel;

  [JsonProperty("video_watch_bonus")]
  public VideoWatchBonusModel videoWatchBonusModel;

  [JsonProperty("share_bonus")]
  public ShareBonusModel shareBonusModel;

  [JsonProperty("referral_bonus")]
  public ReferralBonusModel referralBonusModel;

  [JsonProperty("referred_bonus")]
  public ReferredBonusModel referredBonusModel;

  /// <summary>
  /// This key and the next one share a model type but are kept as separate fields; getInitialModel
  /// fills only the next one.
  /// </summary>
  [JsonProperty("first_open_face_book_login_bonus")]
  public FacebookConnectBonusModel firstFacebookConnectBonusModel;

  [JsonProperty("facebook_connect_bonus")]
  public FacebookConnectBonusModel facebookConnectBonusModel;

  [JsonProperty("daily_bonus")]
  public UserDailyBonusModel userDailyBonusModel;

  [JsonProperty("slot_machine_bonus")]
  public UserSlotMachineBonusModel userSlotMachineBonusModel;

  [JsonProperty("fortune_wheel_bonus")]
  public UserFortuneWheelBonusModel userFortuneWheelBonusModel;
}
