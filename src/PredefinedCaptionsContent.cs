/*
 * Keeps one chat item view per caption id under a parent transform. The first render of an id
 * builds its view from the prefab, and later renders reuse that view with the current room and
 * chair. Views are only added here, never removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PredefinedCaptionsContent : MonoBehaviour {

	public GameObject chatItemViewPrefab;
	public Transform chatItemViewParent;
	public CanvasGroup predefinedChatsCanvasGroup;

	private Dictionary<string, ChatItem> chatInView;

	void Awake(){
		chatInView = new Dictionary<string, ChatItem>();
	}

	public void onRenderChatList(string subRoomId, SelectedRoomType roomType, int myChairIndex, List<ChatCaption> chatList){		
		foreach (ChatCaption chatCaption in chatList) {
			onChatListUpdate(subRoomId, roomType, myChairIndex, chatCaption);
		}
	}

	private void onChatListUpdate(string tableTopic, SelectedRoomType roomType, int myChairIndex, ChatCaption chatCaption){
		ChatItem predefinedChatCaption = null;

		// A missing key raises KeyNotFoundException, and that is the path that creates and stores
		// a view.
		try {
			predefinedChatCaption = chatInView [chatCaption.id];
		} catch (KeyNotFoundException) {
			predefinedChatCaption = generatePredefinedChatCaptions();
			chatInView[chatCaption.id] = predefinedChatCaption;
		}

		predefinedChatCaption.Render (tableTopic, roomType, myChairIndex, chatCaption);

	}

	private ChatItem generatePredefinedChatCaptions(){

		var predefinedChatCaption = Instantiate(chatItemViewPrefab);
		// Passing false keeps the prefab's local layout rather than its world position.
		predefinedChatCaption.transform.SetParent(chatItemViewParent, false);
		predefinedChatCaption.transform.localScale = Vector3.one;
		return predefinedChatCaption.GetComponent<ChatItem> ();
	}

}
