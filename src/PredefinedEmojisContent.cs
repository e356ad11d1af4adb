/*
 * Keeps one emoji item view per emoji id. A view is created from the prefab the first time its id
 * appears and is rerendered with each later list. The map is created in Awake, which must run
 * before any list is rendered.
 */
using System.Collections.Generic;
using UnityEngine;

public class PredefinedEmojisContent : MonoBehaviour {

	public GameObject emojiItemViewPrefab;
	public Transform emojiItemViewParent;
	public CanvasGroup predefinedEmojiCanvasGroup;

	private Dictionary<string, EmojiItem> emojiInView;

	void Awake(){
		emojiInView = new Dictionary<string, EmojiItem>();
	}

	public void onRenderEmojiList(string subRoomId, SelectedRoomType roomType, int myChairIndex, List<EmojiModel> emojiList){		
		foreach (EmojiModel emojiModel in emojiList) {			
			onEmojiListUpdate(subRoomId,roomType, myChairIndex, emojiModel);
		}
	}

	private void onEmojiListUpdate(string tableTopic, SelectedRoomType roomType, int myChairIndex, EmojiModel emojiModel){
		EmojiItem predefinedEmojis = null;

		// If an id repeats within one list, the same view renders twice and ends up showing the
		// later model.
		try {
			predefinedEmojis = emojiInView [emojiModel.emojiId];
		} catch (KeyNotFoundException) {
			predefinedEmojis = generatePredefinedEmojis();
			emojiInView[emojiModel.emojiId] = predefinedEmojis;
		}
		predefinedEmojis.renderItem (tableTopic, roomType, myChairIndex, emojiModel);

	}

	private EmojiItem generatePredefinedEmojis(){

		var predefinedChatCaption = Instantiate(emojiItemViewPrefab);
		predefinedChatCaption.transform.SetParent(emojiItemViewParent, false);
		predefinedChatCaption.transform.localScale = Vector3.one;
		return predefinedChatCaption.GetComponent<EmojiItem> ();
	}

}
