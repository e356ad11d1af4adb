/*
 * Renders one emoji button and sends the emoji to the sub-room when it is clicked. A sprite
 * already marked as downloaded is shown at once. Otherwise a coroutine loads it from a per-emoji
 * cache file or its URL and calls onLoadComplete. A loaded sprite is written back into the shared
 * emoji list, so later renders of that emoji skip the load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EmojiItem : MonoBehaviour {
	
	public Text emojiNameText;
	public Image emojiImage;
	public Button emojiButton;

	private string emojiId;
	private EmojiModel emojiModel;

	public delegate void EmojiMessageSend(int fromChairIndex, int chairIndex, string emojiID);
	public static EmojiMessageSend onEmojiMessageSend;

	public void renderItem(string subRoomId, SelectedRoomType roomType, int myChairIndex, EmojiModel emoji){

		// The image stays hidden until a sprite is in hand, so no stale picture from an earlier
		// render shows.
		emojiImage.enabled = false;
		emojiModel = emoji;

		// Items are reused across renders, so old listeners are cleared to keep one click sending
		// one emoji.
		emojiButton.onClick.RemoveAllListeners();
		emojiButton.onClick.AddListener(()=> OnEmojiClicked(subRoomId, roomType, myChairIndex, emoji));

		RenderTextView (emojiNameText, emoji.emojiName);

		if (emoji.emojiSprite != null && emoji.isDownloaded) {

			emojiImage.enabled = true;
			RendeImageView(emojiImage, emoji.emojiSprite);


		} else {

			string filePathEmoji = Application.persistentDataPath;
			// An emoji with id 7 maps to emojiItemImage_7.png under the persistent data path, and
			// the retry builds the same path.
			filePathEmoji = filePathEmoji + "/emojiItemImage_"  + emoji.emojiId + ".png";

			try
			{
				StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(emoji.emojiURL, filePathEmoji, onLoadComplete));
			}
			catch (Exception err)
			{
				Debug.Log(err.ToString());
			}
		}
	}

	void onLoadComplete(Sprite sprite){
		// A null sprite starts the cache-or-download load once more, using the model kept from the
		// last render; a second null leaves the image hidden.
		if (sprite == null) {

			string filePathEmoji = Application.persistentDataPath;
			filePathEmoji = filePathEmoji + "/emojiItemImage_"  + emojiModel.emojiId + ".png";

			try
			{
				StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(emojiModel.emojiURL, filePathEmoji, retried => { if (retried != null) onLoadComplete(retried); }));
			}
			catch (Exception err)
			{
				Debug.Log(err.ToString());
			}

		} else {
			emojiImage.enabled = true;
			RendeImageView(emojiImage, sprite);

			setCurrentEmojiInMainModel(sprite);

		}
	}
		
	void setCurrentEmojiInMainModel(Sprite sprite){

		List<EmojiModel> emojis = MainUpdates.instance.mainModel.emojisModel.emojis;  
		for (int i = 0; i < emojis.Count; i++) {
			// Each entry with this id is updated, and isDownloaded lets renderItem take the direct
			// path next time.
			if (emojis [i].emojiId == emojiModel.emojiId) {
				emojis [i].emojiSprite = sprite;
				emojis [i].isDownloaded = true;
			}
		}

	}

	private void OnEmojiClicked(string subRoomId, SelectedRoomType roomType, int myChairIndex, EmojiModel emoji){

		SubRoomChannel.sendEmoji(subRoomId, myChairIndex, emoji.emojiId, roomType);
		EffectsUpdates.BroadcastHideChatViewAnimation ();

		if (onEmojiMessageSend != null) {
			onEmojiMessageSend (myChairIndex, myChairIndex, emoji.emojiId);
		}
	}

	/// <summary>
	/// A missing label raises an exception that is dropped so the rest of the render goes on.
	/// </summary>
	private void RenderTextView(Text text, string message){
		try {
			TextView.Render (text, message);
		} catch (NullTextLabelException) {

		}
	}

	private void RendeImageView(Image image, Sprite sprite){

		try {
			ImageView.Render(image, sprite, null, true);
		} catch (NullImageViewException) {
			
		}

	}

}
