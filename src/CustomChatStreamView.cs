/*
 * Appends received chat messages to a text label, one line each. The handler only queues the text,
 * and Update moves at most one message per frame, so three messages arriving together appear over
 * three frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomChatStreamView : MonoBehaviour {

	[SerializeField]
	private Text customChatText;
	private Queue<string> chatMsgs = new Queue<string>();

	void Start(){
		TableView.onChatMessageReceived += OnChatMessageReceived;
	}

	void OnDestroy(){
		TableView.onChatMessageReceived -= OnChatMessageReceived;
	}

	void Update () {
		if (chatMsgs.Count > 0) {
			string chat = chatMsgs.Dequeue();
			AppendDataToChatStream(chat);
		}
	}

	public void OnChatMessageReceived(ServerChat chat){
		chatMsgs.Enqueue (chat.message);
	}

	private void AppendDataToChatStream(string msg){
		customChatText.text += msg + '\n';
	}

}
