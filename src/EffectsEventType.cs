/// <summary>
/// Names animation and sound cues along with betting actions and card events; members get implicit
/// values from 0 in declaration order, so inserting one mid-list renumbers every later member.
/// </summary>
public enum EffectsEventType {
    SHOW_POSSIBLE_ACTIONS_ANIMATION,
    HIDE_POSSIBLE_ACTIONS_ANIMATION,
    ADD_CHIPS_ANIMATION,
    ADD_CHIPS_SOUND,
    BUTTON_CLICKED_SOUND,
    BUTTON_ON_CLICKED_SOUND,
    BUTTON_OFF_CLICKED_SOUND,
    WINDOW_POPUP_SOUND,
    HIDE_CHAT_VIEW_ANIMATION,
    SHOW_CHAT_VIEW_ANIMATION,
    FOLD,
    CALL,
    ALL_IN,
    RAISE,
    BET,
    CHECK,
    CARD_FLIP,
    CARD_DEAL,
    SLOT_MACHINE_RUNNING,
    TIP_DEALER_ANIMATION_DONE,
    LOBBY_SELECTION_SOUND,
    BUTTON_SWIPE_SOUND,
    ERROR_SOUND,
    CLAPS_SOUND,
    POP_UP_WIN,
    ADD_TO_POT,
    PLAYER_TURN,
    TIMER_COUNT_SOUND,
    SLIDER_SOUND,
    STOP_TIMER_COUNT_SOUND
}
