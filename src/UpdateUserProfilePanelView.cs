using UnityEngine;


/// <summary>
/// Hosts the alias-name and avatar editors and owns the shared canvas group that shows or hides
/// them both.
/// </summary>
public class UpdateUserProfilePanelView : MonoBehaviour {

	public UpdateAliasNameView updateAliasNameView;

	public UpdateUserAvatarView updateUserAvatarView;
	public CanvasGroup canvasGroup;

	AvatarSelectedDelegate avatarSelectedDelegate;

	/// <summary>
	/// A picked avatar (AvatarItemView broadcasts it) is saved through the avatar view.
	/// </summary>
	void OnEnable()
	{
		avatarSelectedDelegate = new AvatarSelectedDelegate (onAvatarSelected);
		PubSub.Subscribe (PubSubSubscriptionsType.AVATAR_SELECTED, avatarSelectedDelegate);
	}

	void OnDisable()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.AVATAR_SELECTED, avatarSelectedDelegate);
	}

	public void onAvatarSelected(AvatarModel avatar)
	{
		updateUserAvatarView.onAvatarSelected(avatar, this);
	}

	public void onEnableUpdateUserAliasNameView()
	{
		
		// The panel is made visible before the child view renders, so the child never draws into a
		// hidden, raycast-blocked group.
		onSetCanvasGroup (true);
		updateAliasNameView.renderUpadateAliasView(this);
	}


	/// <summary>
	/// Called for rendering the Update User Avatar view.
	/// </summary>
	public void onEnableUpdateAvatarView()
	{
		onSetCanvasGroup(true);
		updateUserAvatarView.renderUpdateUserAvatarView(this);
	}

	public void onDisablePanelView()
	{
		onSetCanvasGroup (false);
	}


	/// <summary>
	/// Hides the progress loading after a successful profile update.
	/// </summary>

	public void onSuccess(ChannelResponse channelResponse) {
		
		Debug.Log ("User Profile Update Success");
		ProgressLoadingUpdates.BroadcastHideMessage ();
		//Checking MusicPlayer
		onCheckMusicPlayer();
	}

	/// <summary>
	/// If error occurs Hide the Progress Loading and shows the UnKnown Message
	/// </summary>

	public void onError(ChannelResponse response) {
		
		Debug.LogError ("User Profile Update Error: " + response.data.ToString ());
		ProgressLoadingUpdates.BroadcastHideMessage ();
		BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
		onCheckMusicPlayer();
	}


	/// <summary>
	/// if Timeout occurs Hide the Progress Loading and shows the UnKnown Message
	/// </summary>


	public void onTimeout(ChannelResponse response) {
		
		// Logs the response data, so a timeout response whose data is null would throw here before
		// the loader is hidden.
		Debug.Log ("User Profile Update Timeout: " + response.data.ToString ());
		ProgressLoadingUpdates.BroadcastHideMessage ();
		BonusUpdates.BroadcastUnknownErrorSnackbarMessage ();
		onCheckMusicPlayer();

	}

	public void onSetCanvasGroup(bool isState)
	{
		// Convert.ToSingle maps true to 1 and false to 0, so the group is either fully opaque or
		// fully transparent.
		canvasGroup.alpha = System.Convert.ToSingle (isState);
		// Raycast blocking follows visibility, so a hidden panel also stops taking clicks.
		canvasGroup.blocksRaycasts = isState;
	}

	private void onCheckMusicPlayer()
	{
	}
}
