/// <summary>
/// Seven tutorial page steps, with TUTORIAL_DONE declared last, so its underlying value is 6.
/// </summary>
public enum TutorialPageEventType {
  GIRL_INTRO,
  GAME_INTRO,
  INVITE_FRIEND,
  MESSAGE_CENTRE,
  CLAIM_BONUS,
  QUICKPLAY_CASH,
  TUTORIAL_DONE
}
