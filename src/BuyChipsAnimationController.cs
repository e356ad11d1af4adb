/*
 * Plays a two-second chips-added animation whenever an ADD_CHIPS_ANIMATION effects event arrives;
 * the handler only raises a flag, and Update does the animator work.
 */
using System;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class BuyChipsAnimationController : MonoBehaviour {

	private Animator animator;
	private EffectsDelegate effectsDelegate;

	private bool doAddAnimation;



	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	void OnEnable () {

		// Kept in a field so OnDisable unsubscribes the same delegate instance.
		effectsDelegate = new EffectsDelegate(onEffectsEvent);
		PubSub.Subscribe (PubSubSubscriptionsType.EFFECTS, effectsDelegate);

	}
	void OnDisable () {

		PubSub.Unsubscribe (PubSubSubscriptionsType.EFFECTS, effectsDelegate);

	}

	void Update () {
		if (doAddAnimation) {
			
			// Drops any pending reset, so a new event restarts the full two seconds.
			CancelInvoke ();

			EnableAddChipsAnimation ();
			Invoke ("DisableAddChipsAnimation", 2.0f);

			doAddAnimation = false;
		}

	}

	public void onEffectsEvent(EffectsEvent effectsEvent) {

		switch (effectsEvent.type) {

		case EffectsEventType.ADD_CHIPS_ANIMATION:
			doAddAnimation = true;
			break;

		}

	}


	public void EnableAddChipsAnimation () {
		
		animator.SetBool ("chipsAddition", true);
	}

	public void DisableAddChipsAnimation () {

		animator.SetBool ("chipsAddition", false);
	}


}
