/*
 * Shows DeltaDNA image messages on the lobby and runs the command a message returns. While
 * enabled, the component listens for image-message and scene-change broadcasts. A message is
 * created and its resources fetched, and it is shown only if the player is still on the Home
 * scene's lobby view when loading ends. The tagged EventSystem is off while a message is visible
 * and is found again after each scene change.
 */
using UnityEngine;

public class MAImageMessageController : MonoBehaviour
{
	MAImageMessageDelegate maImageMessageDelegate;
	SceneChangeDelegate sceneChangeDelegate;
	private static MAImageMessageController instance;
	private GameObject currentEventSystem;

	private void Awake()
	{
		// The first instance keeps the EventSystem it finds; later copies destroy their own
		// GameObject.
		if( instance == null ) {
			currentEventSystem = GameObject.FindGameObjectWithTag( "EventSystem" );
			instance = this;
		} else if( instance != this ) {
			Destroy( gameObject );
		}
		DontDestroyOnLoad( gameObject );
	}

	private void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable means a disabled controller gets no
		// messages.
		maImageMessageDelegate = new MAImageMessageDelegate( onMAImageMessageDelegate );
		PubSub.Subscribe( PubSubSubscriptionsType.MA_IMAGE_MESSAGE, maImageMessageDelegate );

		sceneChangeDelegate = new SceneChangeDelegate( onSceneChange );
		PubSub.Subscribe( PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate );
	}

	private void OnDisable()
	{
		PubSub.Unsubscribe( PubSubSubscriptionsType.MA_IMAGE_MESSAGE, maImageMessageDelegate );
		PubSub.Unsubscribe( PubSubSubscriptionsType.SCENE_CHANGE, sceneChangeDelegate );
	}

	private void onSceneChange( string sceneName )
	{
		// The old EventSystem may have gone with the previous scene, so the reference is
		// refreshed. It is null if the new scene has none, and toggling is then skipped.
		currentEventSystem = GameObject.FindGameObjectWithTag( "EventSystem" );
	}

	private void onMAImageMessageDelegate( MAImageMessageModel maImageMessageModel )
	{
		if( maImageMessageModel == null ) {
			return;
		}
		if( UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Home" && MainUpdates.instance.mainModel.isLobbyView ) {
			DeltaDNA.Engagement engagement = maImageMessageModel.engagement;
			displayImageEnagement( engagement );
		}
	}

	private void displayImageEnagement( DeltaDNA.Engagement engagement )
	{
		DeltaDNA.ImageMessage imageMessage = DeltaDNA.ImageMessage.Create( engagement );
		if( imageMessage != null ) {
			Debug.Log( "Engage returned a valid image message." );
			// Resources load asynchronously, so the Home and lobby check is repeated here. A
			// player who left the lobby meanwhile never sees the message.
			imageMessage.OnDidReceiveResources += () => {
				Debug.Log( "Image Message loaded resources." );
				if( UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Home" && MainUpdates.instance.mainModel.isLobbyView ) {
					// Input to the UI underneath is cut while the message shows; both the dismiss
					// and the action handlers turn it back on.
					setEventSystemEnabled( false );
					imageMessage.Show();
				}
			};

			imageMessage.OnDismiss += ( obj ) => {
				setEventSystemEnabled( true );
				Debug.Log( "Image Message dismissed by " + obj.ID );
			};

			imageMessage.OnAction += ( obj ) => {
				setEventSystemEnabled( true );
				Debug.Log( "Image Message actioned by " + obj.ID + " with command " + obj.ActionValue );
				handleAction( obj.ActionValue );
			};

			imageMessage.FetchResources();

		} else {
			Debug.Log( "Engage didn't return an image message." );
		}
	}

	private void handleAction( string action )
	{
		// Commands are matched exactly; a null, empty or unknown value does nothing.
		if( string.IsNullOrEmpty( action ) ) {
			return;
		}
		if( action == "enable_push_notification" ) {
			bool pushnotificationPref = PersistantPlayerPref.instance.hasGeneratedPushNotification();
			// Without a stored push token, push notifications are started; otherwise the saved
			// token is broadcast again.
			if( pushnotificationPref == false ) {
				DeltaDNAController.instance.StartPushNotifications();
			} else {
				string pushNotificationToken = PersistantPlayerPref.instance.getPushNotificationValue();
				NotificationMAEvents.BroadcastPushTokenMAEvent( pushNotificationToken );
			}
		} else if( action == "login_fb" ) {
			FacebookController.instance.login();
		} else if( action == "share_and_invite" ) {
			BranchInvitation.inviteFriendThroughLobby();
			BranchEvent.sendEvent( "Invite From Lobby" );
		} else if( action == "rate_app" ) {
			DeltaDNAMAEvents.BroadcastRateUsClickedEvent();
			onbuttonClicked();
		} else if( action == "version_update" ) {
			onbuttonClicked();
		} else if( action == "watch_video" ) {
			onWatchNowClicked();
		}
	}

	private void setEventSystemEnabled( bool val )
	{
		if( currentEventSystem != null ) {
			currentEventSystem.SetActive( val );
		}
	}

	void onbuttonClicked()
	{
		Application.OpenURL( "market://details?id=com.talmevo.pokersquare" );
	}

	void onWatchNowClicked()
	{
		EffectsUpdates.BroadcastButtonClickSound();
		UnityAdController.Instance.ShowRewardedAd();
		if( UnityAdController.Instance.isRewardedAdReady() ) {
		}

		new HandlingWatchVideoIAM().handlingWatchVideo();
	}
}
