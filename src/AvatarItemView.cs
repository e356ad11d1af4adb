/*
 * Shows one avatar in a selectable cell. It uses the sprite already on the model if there is one,
 * otherwise it loads from the disk cache or the URL; a loading icon spins until the image stops
 * being the default sprite. Loaded sprites are written back into each matching avatar in the main
 * model, so later renders skip the download. Turning the toggle on broadcasts AVATAR_SELECTED only
 * once a real sprite is showing, and the optional avatarsPanel is told which cell is now selected.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AvatarItemView : ButtonEffectBehaviour
{
	public Toggle itemToggle;
	public Image avatarItemImage;
	public Sprite defaultSprite;
	public Transform loadingImageTr;
	public GameObject loadingObj;
	public Image selectedAvatarIndicator;

	private AvatarModel avatar;
	private bool isAvatarAvailable = false;

	private UpdateUserAvatarView avatarsPanel;

	public void renderAvatarItemView(AvatarModel avatar,UpdateUserAvatarView avatarsPanel)
	{
		// Listeners are cleared first so a reused cell does not keep selecting its previous
		// avatar. A null avatar leaves the cell with no listener at all.
		itemToggle.onValueChanged.RemoveAllListeners ();
		if (avatar == null)
		{
			return;
		}

		this.avatarsPanel = avatarsPanel;
		this.avatar = avatar;

		if (avatar.avatarSprite != null && avatar.isDownloaded)
		{
			RendeImageView(avatarItemImage,avatar.avatarSprite);
		}
		else
		{
			string filePath = null;
			if(!string.IsNullOrEmpty(avatar.avatarID))
			{
				filePath = Application.persistentDataPath;
				// The cache file is named from the id: id "7" gives persistentDataPath +
				// "/avatar_7.png". Avatars with no id are loaded from the URL without a cache
				// file.
				filePath = filePath + "/avatar_" + avatar.avatarID+".png";

				StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(avatar.avatarURL,filePath,onLoadComplete));
			}
			else
			{
				StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(avatar.avatarURL,onLoadComplete));
			}
		}
		// The lambda captures this call's avatar, and the earlier RemoveAllListeners makes sure it
		// is the only selection handler.
		itemToggle.onValueChanged.AddListener(value =>
		{
			SelectedAvatar (avatar);
		});

		// Reset on every render, so Update spins the loading icon again until a real sprite
		// replaces the default.
		loadingObj.SetActive (true);
		isAvatarAvailable = false;
		CheckWhichAvatarIsCurrentlyUsed ();
	}

	private void onLoadComplete(Sprite sprite)
	{
		// A null sprite from cache or download retries the URL once.
		if (sprite == null) {
			StartCoroutine (SpriteDownloader.instance.LoadSpriteFromURL (avatar.avatarURL, onRetryComplete));
		} else {
			RendeImageView (avatarItemImage, sprite);
			setCurrentAvatarInMainModel (sprite);	
		}
	}

	private void onRetryComplete(Sprite sprite)
	{
		// A second null is ignored, so a failed retry leaves the image as it was and starts no
		// further attempts.
		if (sprite != null) {
			onLoadComplete (sprite);
		}
	}

	private void SelectedAvatar (AvatarModel avatar)
	{
		if (avatarsPanel != null) {
			// The panel's previous selection is cleared before this cell's state is checked, even
			// when the toggle is turning off.
			avatarsPanel.DisableCurrentlySelectedAvatarItemView ();
		}
		EffectsUpdates.BroadcastButtonClickSound ();
		if (itemToggle.isOn) {
			// The broadcast happens only for an enabled image showing a non-default, downloaded
			// sprite, so choosing a cell that still shows the placeholder does not change the
			// avatar.
			if (avatarItemImage.enabled && avatarItemImage.sprite != defaultSprite && avatar.avatarSprite != null && avatar.isDownloaded) {
				PubSub.Broadcast (PubSubSubscriptionsType.AVATAR_SELECTED, avatar);
			}
			if (avatarsPanel != null) {
				avatarsPanel.UpdateCurrentlySelectedAvatarItemView (this);
			}
		}
		selectedAvatarIndicator.enabled = itemToggle.isOn;
	}

	void Update()
	{
		if (!isAvatarAvailable) {
			// The icon spins 5 degrees per frame while the placeholder is showing. Once any other
			// sprite appears, the loader is hidden and this check stops until the next render.
			if (avatarItemImage.enabled && avatarItemImage.sprite == defaultSprite) {
				loadingImageTr.Rotate (-Vector3.forward * 5.0f);	
			} else {
				loadingObj.SetActive (false);
				isAvatarAvailable = true;
			}
		}
	}

	private void RendeImageView(Image image, Sprite sprite)
	{
		try
		{
			ImageView.Render(image, sprite, defaultSprite, true);
		}
		catch (NullImageViewException)
		{
			// We don't care
		}
	}

	private void setCurrentAvatarInMainModel (Sprite sprite)
	{
		var avatars = MainUpdates.instance.mainModel.avatarsModel.avatars;
		for (int i = 0;i < avatars.Count; i++) {
			// Matches by reference, or by id when this avatar has one. Every entry sharing the id
			// gets the sprite, not just the first.
			if (avatars[i] == avatar || (!string.IsNullOrEmpty(avatar.avatarID) && avatars[i].avatarID == avatar.avatarID)) {
				avatars[i].avatarSprite = sprite;
				avatars[i].isDownloaded = true;
			}
		}
	}

	public void DisabledSelectedAvatarIndicator()
	{
		selectedAvatarIndicator.enabled = false;
	}

	private void CheckWhichAvatarIsCurrentlyUsed()
	{
		var mainModel = MainUpdates.instance.mainModel;
		// The current avatar is detected by comparing URL strings with the profile's picture URL.
		if (avatar.avatarURL == mainModel.userProfile.currentProfilePictureURL) {
			if (avatarsPanel != null) {
				avatarsPanel.UpdateCurrentlySelectedAvatarItemView (this);
			}
			selectedAvatarIndicator.enabled = true;
		} else {
			selectedAvatarIndicator.enabled = false;
		}
	}
}
