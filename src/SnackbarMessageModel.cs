/// <summary>
/// Holds the snackbar data types and fixed message texts. getBonusMessage maps each bonus type to
/// its text and returns an empty string for any type without a case.
/// </summary>
public class AchievementUnlockedSnackbarMessageModel
{
  public string description;
  public string achivementUID;
  public string unlockedImageURL;
}

/// <summary>
/// The message model that SnackbarSubscription delivers to its listeners.
/// </summary>
public class SnackbarMessageModel
{
  public SnackbarMessageType type;
  public SnackbarBackgroundColor bgColor;
  /// <summary>
  /// The payload can be any type; this class does not tie its contents to type.
  /// </summary>
  public object data;
}

public class SnackbarMessages
{
  public const string purchaseSuccessFull = "Thanks for the purchase. You are all set to win big";
  public const string purchaseFailure = "Oh no, something went wrong. Let us look into it";

  public const string loginSuccess = "Yup!! You are in!";
  public const string loginError = "Oops! Something went wrong. Feel free to try again";
  public const string loginCancelled = "Its okay. You can always try later";

  public const string unknownError = "Oops! Something went wrong. Let us look into it";
  /// <summary>
  /// Uses the same text as loginError.
  /// </summary>
  public const string unsuccessfulVideoWatch = "Oops! Something went wrong. Feel free to try again";

  public const string notHavingChipsToJoinGame = "Oops! You don't have enough chips to join Quick Play";

  /// <summary>
  /// FACEBOOK_LOGIN and VIDEO_WATCH share one text. SlotMachineManager raises SLOT_MACHINE_CHIPS
  /// after a successful claim.
  /// </summary>
  public static string getBonusMessage(BonusSnackbarType bonusSnackbarType)
  {
    string retValue = string.Empty;
    switch (bonusSnackbarType)
    {
      case BonusSnackbarType.DAILY_BONUS:
        retValue = "Bonus added! You can claim again after an hour";
        break;
      case BonusSnackbarType.FACEBOOK_APP_INVITE:
        retValue = "Awesome. You earned more chips";
        break;
      case BonusSnackbarType.FACEBOOK_LOGIN:
        retValue = "We just credited the chips to your account";
        break;
      case BonusSnackbarType.VIDEO_WATCH:
        retValue = "We just credited the chips to your account";
        break;
      case BonusSnackbarType.WELCOME:
        retValue = "Hurray! You have received welcome bonus";
        break;
      case BonusSnackbarType.LEVE_UP_GOLDS:
        retValue = "We just credited chips and golds to your account";
        break;
      case BonusSnackbarType.SLOT_MACHINE_CHIPS:
        retValue = "Yay, running slots is fun. Run again to earn more";
        break;
      case BonusSnackbarType.FORTUNE_WHEEL_CHIPS:
        retValue = "Yay, Lucky you are. Try once again for more luck";
        break;
      case BonusSnackbarType.FEEDBACK_GIVEN:
        retValue = "Thank you for your feedback";
        break;
      case BonusSnackbarType.FREE_CHIPS:
        retValue = "Free chips added! You earned more chips";
        break;
      default:
        retValue = string.Empty;
        break;
    }
    return retValue;
  }
}
