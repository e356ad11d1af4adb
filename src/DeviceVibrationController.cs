/*
 * Vibrates the handheld on button-click effects when the player's settings allow it. The first
 * instance survives scene loads, and any later one destroys its own object. It listens on the
 * effects channel while it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeviceVibrationController : MonoBehaviour {


	public static DeviceVibrationController instance;
	EffectsDelegate effectsDelegate = null;

	//------------------------------------------------------------------------------------//
	// Runtime Methods  
	//------------------------------------------------------------------------------------//
	void Awake () {
		
		if (instance == null) //Check if instance already exists
		{
			DontDestroyOnLoad(this.gameObject);
			instance = this;
		}

		else if (instance != this) {
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance.
			Destroy(this.gameObject);
		}


	}

	void OnEnable(){
		// The delegate is kept in a field so that OnDisable removes the same one it added.
		effectsDelegate = (effects) => { onEffectsEvent(effects); };
		PubSub.Subscribe (PubSubSubscriptionsType.EFFECTS, effectsDelegate);
	}

	void OnDisable(){
		PubSub.Unsubscribe (PubSubSubscriptionsType.EFFECTS, effectsDelegate);
	}
	//------------------------------------------------------------------------------------//
	// Event methods  
	//------------------------------------------------------------------------------------//

	public void onEffectsEvent(EffectsEvent effectsEvent){

		// All other effect types are ignored.
		switch(effectsEvent.type){

		case EffectsEventType.BUTTON_CLICKED_SOUND:
			vibrate ();
			break;

		default:
			break;
		}

	}

	void vibrate(){

		// The setting is read on each click, so a change takes effect on the next one.
		bool isVibrationEnabled = MainUpdates.instance.mainModel.settingsModel.isVibrationEnabled;
		if (isVibrationEnabled){
			Handheld.Vibrate ();
		}

	}
}
