/*
 * Keeps a scene-persistent queue of snackbar messages received through PubSub and shows them one
 * at a time on SnackbarPanelView. Update dequeues only while no banner is active and never in the
 * "Splash" scene; each banner stays 4 seconds, then Disable hides it and clears isEnabled one
 * second later. Profile updates empty the queue when the user ID changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SnackbarView : MonoBehaviour {

	/// <summary>
	/// The first instance persists across scenes and owns the queue; duplicates destroy themselves
	/// in Awake.
	/// </summary>
	public static SnackbarView instance;
	public SnackbarPanelView snackbarPanelView;

	SnackbarDelegate snackbarDelegate;
	Queue<SnackbarMessageModel> snackbarMessageQueue;

	/// <summary>
	/// True from the moment a banner is shown until one second after its hide begins; while true,
	/// Update shows nothing new.
	/// </summary>
	bool isEnabled;
	UserProfileDelegate userProfileDelegate;
	string currentUserID;

	void Awake () {
		if(instance == null) {
			DontDestroyOnLoad(gameObject);
			snackbarMessageQueue = new Queue<SnackbarMessageModel> ();
			instance = this;
		}
		else if (instance != this) {
			Destroy(gameObject);
		}

	}

	void OnEnable() {
		snackbarDelegate = new SnackbarDelegate (onSnackbarMessage);
		PubSub.Subscribe (PubSubSubscriptionsType.SNACKBAR, snackbarDelegate);
		userProfileDelegate = new UserProfileDelegate (onUserProfileUpdate);
		PubSub.Subscribe (PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
	}

	void OnDisable() {
		PubSub.Unsubscribe (PubSubSubscriptionsType.SNACKBAR, snackbarDelegate);
		PubSub.Unsubscribe (PubSubSubscriptionsType.USER_PROFILE, userProfileDelegate);
	}

	/// <summary>
	/// Timing: a message shown at t is hidden at t+4, isEnabled clears at t+5, and the next queued
	/// message appears on the first frame after that outside the Splash scene.
	/// </summary>
	void Update() {
		if (!isEnabled) {
			int queueSize = snackbarMessageQueue.Count;
			if (SceneManager.GetActiveScene().name != "Splash" && queueSize > 0) {
				SnackbarMessageModel toBeRendered = snackbarMessageQueue.Dequeue ();
				snackbarPanelView.renderSnackbar (toBeRendered);
				Invoke ("Disable", 4);
				isEnabled = true;
			}	
		}
	}

	public void onUserProfileUpdate(UserProfile profile){
		if(profile== null || profile.userId == null){
			return;
		}
		try{
		// currentUserID follows every profile; on a switch, pending banners of the earlier user are
		// dropped.
		if (currentUserID != profile.userId){
			if(snackbarMessageQueue.Count >0){
			snackbarMessageQueue = new Queue<SnackbarMessageModel>();
			}
			currentUserID = profile.userId;
		}
	}catch{
	}	
	}

	/// <summary>
	/// Every message is queued in arrival order, duplicates included; nothing is shown here.
	/// </summary>
	public void onSnackbarMessage(SnackbarMessageModel snackBarMessageModel) {
		snackbarMessageQueue.Enqueue (snackBarMessageModel);
	}

	public void Disable() {
		snackbarPanelView.Hide ();
		Invoke ("resetIsEnabled", 1.0f);
	}

	void resetIsEnabled() {
		isEnabled = false;
	}

}
