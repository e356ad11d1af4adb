/*
 * Static helpers that turn gameplay moments (card deals, player actions, pot changes, win pop-ups,
 * timer and slider sounds, possible-action highlighting) into EffectsEvent messages on the EFFECTS
 * PubSub channel. Each method follows the same three steps: create a new EffectsEvent, set its
 * type, and pass it to PubSub.Broadcast. The class keeps no state, so callers may fire these in
 * any order and as often as needed. The tip-dealer method is the only one that also fills the
 * event's data.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameplayEffectsUpdates
{

    /// <summary>
    /// The class holds no fields, and every member is static, so an instance is never needed to
    /// broadcast.
    /// </summary>
    public GameplayEffectsUpdates() { }

    /// <summary>
    /// Paired with BroadcastHidePossibleActionEffect; this class does not track whether the show
    /// animation is running, so the caller must send the hide.
    /// </summary>
    public static void BroadcastShowPossibleActionsEffect()
    {
        // Each broadcast gets its own new event object, so a listener that keeps one event is not
        // affected by later broadcasts.
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.SHOW_POSSIBLE_ACTIONS_ANIMATION;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastHidePossibleActionEffect()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.HIDE_POSSIBLE_ACTIONS_ANIMATION;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerCardDeal()
    {
        // Only the type is set here; data keeps the default value of a new EffectsEvent.
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.CARD_DEAL;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerCall()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.CALL;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerFold()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.FOLD;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerAllIn()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.ALL_IN;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerRaise()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.RAISE;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerBet()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.BET;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerCheck()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.CHECK;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerCardFlip()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.CARD_FLIP;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    /// <summary>
    /// aliasName is the only payload any method in this class sends, carried in data. A null or
    /// empty alias is passed through unchanged.
    /// </summary>
    public static void BroadcastTipDealerAnimationDone(string aliasName)
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.data = aliasName;
        effectsEvent.type = EffectsEventType.TIP_DEALER_ANIMATION_DONE;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastClapsSound()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.CLAPS_SOUND;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPopUpWin()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.POP_UP_WIN;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastAddToPot()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.ADD_TO_POT;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    public static void BroadcastPlayerTurn()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.PLAYER_TURN;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    /// <summary>
    /// Starts the timer count sound; BroadcastStopTimerCount sends the matching stop event, and
    /// nothing here stops it automatically.
    /// </summary>
    public static void BroadcastTimerCount()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.TIMER_COUNT_SOUND;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    /// <summary>
    /// Despite the method name, the event type sent is SLIDER_SOUND.
    /// </summary>
    public static void BroadcastSliderMusic()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.SLIDER_SOUND;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }

    /// <summary>
    /// Sends STOP_TIMER_COUNT_SOUND, the counterpart of BroadcastTimerCount.
    /// </summary>
    public static void BroadcastStopTimerCount()
    {
        EffectsEvent effectsEvent = new EffectsEvent();
        effectsEvent.type = EffectsEventType.STOP_TIMER_COUNT_SOUND;

        PubSub.Broadcast(PubSubSubscriptionsType.EFFECTS, effectsEvent);
    }



}
