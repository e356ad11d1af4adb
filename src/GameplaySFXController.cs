/*
 * Plays gameplay sound effects in response to EFFECTS events published through PubSub. OnEnable
 * subscribes onEffectsEvent and OnDisable unsubscribes the same stored delegate. Each event type
 * maps to a clip played once on the shared AudioSource. The timer sound is the exception: it
 * becomes the source's own clip and loops until a stop event arrives.
 */
using UnityEngine;

public class GameplaySFXController : MonoBehaviour {
	public AudioClip cardDealClip;
	public AudioClip cardFlipClip;
	public AudioClip cardFoldClip;
	public AudioClip callClip;
	public AudioClip allInClip;
	public AudioClip raiseClip;
	public AudioClip checkClip;
	public AudioClip clapsClip;
	public AudioClip popUpWinClip;
	public AudioClip playerTurnClip;
	public AudioClip addToPotClip;
	public AudioClip timerCountClip;
	public AudioClip sliderClip;
	
	/// <summary>
	/// Kept so that Unsubscribe gets the same delegate instance that Subscribe registered.
	/// </summary>
	private EffectsDelegate effectsDelegate;
	private AudioSource audioSource;
	
	void Start () 
	{
		audioSource = GetComponent<AudioSource>();
	}
	
	void OnEnable()
    {
		effectsDelegate = new EffectsDelegate (onEffectsEvent);
        PubSub.Subscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }
    
    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }
	
	public void onEffectsEvent (EffectsEvent effectsEvent)
	{
		switch (effectsEvent.type) 
		{
		case EffectsEventType.CALL:
			PlayClip (callClip,1f);
			break;
		case EffectsEventType.FOLD:
			PlayClip (cardFoldClip,1f);
			break;
		case EffectsEventType.ALL_IN:
			PlayClip (allInClip,1f);
			break;
		case EffectsEventType.RAISE:
			PlayClip (raiseClip,1f);
			break;
		// BET has no clip of its own and reuses the raise sound.
		case EffectsEventType.BET:
			PlayClip (raiseClip,1f);
			break;
		case EffectsEventType.CARD_FLIP:
			PlayClip (cardFlipClip,1f);
			break;
		case EffectsEventType.CARD_DEAL:
			PlayClip (cardDealClip,1f);
			break;
		case EffectsEventType.CHECK:
			// CHECK and POP_UP_WIN play at half volume; the other clips play at full volume.
			PlayClip (checkClip,0.5f);
			break;
		case EffectsEventType.CLAPS_SOUND:
			PlayClip (clapsClip,1f);
			break;
		case EffectsEventType.ADD_TO_POT:
			PlayClip (addToPotClip,1f);
			break;
		case EffectsEventType.PLAYER_TURN:
			PlayClip (playerTurnClip,1f);
			break;
		case EffectsEventType.POP_UP_WIN:
			PlayClip (popUpWinClip,0.5f);
			break;
		case EffectsEventType.TIMER_COUNT_SOUND:
			PlayTimerClip (timerCountClip);
			break;
		case EffectsEventType.SLIDER_SOUND:
			PlayClip (sliderClip,1f);
			break;
		case EffectsEventType.STOP_TIMER_COUNT_SOUND:
			StopTimerClip (timerCountClip);
			break;
		default:
			break;
		}
	}
	
	
	public void PlayTimerClip (AudioClip audioClip)
	{
		// The looping timer takes the source's main clip slot. Later one-shots mix over it without
		// replacing it.
		audioSource.clip = audioClip;
		audioSource.loop = true;
		audioSource.Play ();
	}
	
	public void StopTimerClip (AudioClip audioClip)
	{
		audioSource.clip = audioClip;
		audioSource.Stop ();
	}
	
	public void PlayClip (AudioClip audioClip,float volume = 1.0f)
	{
		// PlayOneShot scales the source's own volume by the volume argument.
		audioSource.PlayOneShot (audioClip,volume);
	}
}
