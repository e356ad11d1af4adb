/*
 * Static helpers that each create an effects event carrying only a type, with data left null, and
 * broadcast it on the effects channel to whatever listeners are subscribed. Calling them needs no
 * instance of the component. Listeners switch on the type to decide what each one triggers.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectsUpdates : MonoBehaviour {

	/// <summary>
	/// The animation and its sound are separate event types, so a caller that wants both broadcasts
	/// each one.
	/// </summary>
	public static void BroadcastAddChipsAnimation () {
		// A fresh event object per call means listeners never share an event between broadcasts.
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.ADD_CHIPS_ANIMATION;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	public static void BroadcastAddChipsSound () {
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.ADD_CHIPS_SOUND;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	/// <summary>
	/// DeviceVibrationController also vibrates on this type when vibration is enabled.
	/// </summary>
	public static void BroadcastButtonClickSound(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.BUTTON_CLICKED_SOUND;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	public static void BroadcastWindowPopUpSound(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.WINDOW_POPUP_SOUND;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	public static void BroadcastShowChatViewAnimation(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.SHOW_CHAT_VIEW_ANIMATION;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	/// <summary>
	/// CustomChatInput and EmojiItem send this after a message or emoji goes out.
	/// </summary>
	public static void BroadcastHideChatViewAnimation(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.HIDE_CHAT_VIEW_ANIMATION;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	public static void BroadcastSlotMachineWheelSpin(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.SLOT_MACHINE_RUNNING;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	public static void BroadcastLobbySelectionSound(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.LOBBY_SELECTION_SOUND;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}

	public static void BroadcastButtonSwipeSound(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.BUTTON_SWIPE_SOUND;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}
	public static void BroadcastErrorSound(){
		EffectsEvent effectsEvent = new EffectsEvent ();
		effectsEvent.type = EffectsEventType.ERROR_SOUND;
		PubSub.Broadcast (PubSubSubscriptionsType.EFFECTS, effectsEvent);
	}
}
