/*
 * Draws one snackbar message into either the default or the achievement panel and slides it with
 * DOTween between startPosition and endPosition. renderSnackbar picks the panel by message type,
 * fills its text, background or icon, stores the panel in snackBarTr and plays the show tween;
 * Hide later slides that same stored panel back and deactivates it. The achievement icon may load
 * asynchronously and turn on after the panel has already appeared.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SnackbarPanelView : MonoBehaviour {
	/// <summary>
	/// Show moves a panel from startPosition to endPosition over 0.75 seconds, and hide moves it
	/// back over the same time.
	/// </summary>
	public Vector3 startPosition = new Vector3 (0, 180, 0);
	public Vector3 endPosition = new Vector3 (0, 10, 0);

	public Text defaultMessage;
	public Image defaultBackgroundImage;
	public Sprite blueColorBg;
	public Sprite redColorBg;
	public Sprite greenColorBg;

	public Text achievementMessage;
	public Image achievementSnackBarIcon;
	public RectTransform achievementSnackBarTr;

	public RectTransform defaultSnackBarTr;

	/// <summary>
	/// The panel most recently shown; Hide and onHideComplete act on it.
	/// </summary>
	RectTransform snackBarTr;

	public void renderSnackbar(SnackbarMessageModel snackbarMessage) {
		if (snackbarMessage == null) {
			return;
		}
		// A message type other than the two handled ones leaves both panels untouched and plays no
		// animation; data is cast to a string or an achievement model to match the type.
		switch (snackbarMessage.type) {
		case SnackbarMessageType.MESSAGE_SNACKBAR:
			SetDefaultBackgroundColor (snackbarMessage.bgColor);
			RenderTextView (defaultMessage, (string)snackbarMessage.data);
			snackBarTr = defaultSnackBarTr;
			PlayShowAnimation();
			break;
		case SnackbarMessageType.ACHIEVEMENT_SNACKBAR:
			RenderAchievementUnlockedSnackbarMessage ((AchievementUnlockedSnackbarMessageModel)snackbarMessage.data);
			snackBarTr = achievementSnackBarTr;
			PlayShowAnimation();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The icon is hidden first so an earlier medal does not show while the new one loads; with a
	/// URL the sprite comes from cache or download and onImageDownloadComplete re-enables the icon,
	/// otherwise the icon is rendered with no sprite and disabled.
	/// </summary>
	void RenderAchievementUnlockedSnackbarMessage(AchievementUnlockedSnackbarMessageModel achievementUnlockedSnackbarMessageModel) {
		achievementSnackBarIcon.enabled = false;
		RenderTextView (achievementMessage, "Achievement Unlocked. '' " + achievementUnlockedSnackbarMessageModel.description + " ''");
		if (achievementUnlockedSnackbarMessageModel.unlockedImageURL != null){
			string pathOfUnlockedImageStorage = Application.persistentDataPath;
			// For example, UID "42" gives persistentDataPath +
			// "/unlockedAchievementMedalImage_42", one cache file per achievement.
			pathOfUnlockedImageStorage += "/unlockedAchievementMedalImage_" + achievementUnlockedSnackbarMessageModel.achivementUID;
			StartCoroutine (SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL (achievementUnlockedSnackbarMessageModel.unlockedImageURL, pathOfUnlockedImageStorage, onImageDownloadComplete));
		} else {
			RenderImageView (achievementSnackBarIcon, null, true);
		}
	}

	public void Hide() {
		PlayHideAnimation();
	}

	public void onImageDownloadComplete(Sprite sprite){
		achievementSnackBarIcon.enabled = true;
		RenderImageView (achievementSnackBarIcon, sprite, false);
	}

	/// <summary>
	/// A NullTextLabelException is swallowed, so a missing label leaves the text blank but still
	/// lets the animation run.
	/// </summary>
	void RenderTextView(Text text, string message) {
		try {
			TextView.Render (text, message);
		} catch (NullTextLabelException nullTextLabelException) {
		}
	}

	void RenderImageView(Image image, Sprite sprite, bool disable) {
		try {
			ImageView.Render (image, sprite, null, disable);
		} catch (NullImageViewException nullImageViewException) {
		}
	}

	/// <summary>
	/// An unlisted colour keeps whatever background sprite was set before.
	/// </summary>
	void SetDefaultBackgroundColor(SnackbarBackgroundColor snackbarBgColor) {
		switch (snackbarBgColor) {
		case SnackbarBackgroundColor.SNACKBAR_BLUE:
			defaultBackgroundImage.sprite = blueColorBg;
			break;
		case SnackbarBackgroundColor.SNACKBAR_RED:
			defaultBackgroundImage.sprite = redColorBg;
			break;
		case SnackbarBackgroundColor.SNACKBAR_GREEN:
			defaultBackgroundImage.sprite = greenColorBg;
			break;
		default:
			break;
		}
	}


	void PlayShowAnimation() {
		// The panel is reset to startPosition before it is activated, so each show slides in from
		// the same place.
		snackBarTr.anchoredPosition = startPosition;
		snackBarTr.gameObject.SetActive (true);
		Sequence sequence = DOTween.Sequence ();
		sequence
			.Append (snackBarTr.transform.DOLocalMove (endPosition, 0.75f))
			.SetEase (Ease.InOutSine);
		sequence.Play ();
	}

	/// <summary>
	/// Snaps to endPosition, slides back to startPosition and only then deactivates the panel
	/// through onHideComplete.
	/// </summary>
	void PlayHideAnimation() {
		snackBarTr.anchoredPosition = endPosition;
		Sequence sequence = DOTween.Sequence ();
		sequence
			.Append (snackBarTr.transform.DOLocalMove (startPosition, 0.75f))
			.SetEase (Ease.InOutSine)
			.Play ().OnComplete (onHideComplete);
	}
		
	public void onHideComplete() {
		snackBarTr.gameObject.SetActive (false);
	}

}
