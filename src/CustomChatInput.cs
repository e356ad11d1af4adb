/*
 * Lets the player type a free chat message, sends it to the sub-room set by onChatShow, and
 * announces it through static delegates. onCustomChatClicked opens the mobile keyboard, and Update
 * polls it each frame to either send its text or just close when it is cancelled. On other
 * platforms a fixed text is sent at once. onChatShow must run first, or the message goes out with
 * a null sub-room and chair 0.
 */
using UnityEngine;

public class CustomChatInput : MonoBehaviour { 

	private TouchScreenKeyboard keyboard;

	private string subRoomId;
	private int myChairIndex;
	private SelectedRoomType roomType;

	/// <summary>
	/// These delegates are static, so every listener hears events from every instance.
	/// </summary>
	public delegate void CustomChatOpened();
	public static CustomChatOpened onCustomChatOpened;

	public delegate void CustomChatClosed();
	public static CustomChatClosed onCustomChatClosed;

	public delegate void ChatMessageSend(int fromChairIndex, int chairIndex, string chatMessage);
	public static ChatMessageSend onChatMessageSend;

	void Update () {
		if( keyboard != null && keyboard.done ) {
			SendCustomChatMessage( keyboard.text );
			keyboard = null;
			if(onCustomChatClosed != null){
				onCustomChatClosed();
			}
		}

		if( keyboard != null && keyboard.wasCanceled ) {
			keyboard = null;
			if(onCustomChatClosed != null){
				onCustomChatClosed();
			}
		}
	}

	public void onChatShow(string subRoomId, SelectedRoomType roomType, int myChairIndex){
		this.subRoomId = subRoomId;
		this.myChairIndex = myChairIndex;
		this.roomType = roomType;
	}

	private void SendCustomChatMessage( string msg ) {

		// Load the chat values in the sendchannel
		SubRoomChannel.sendChat( subRoomId, myChairIndex, msg, roomType);

		EffectsUpdates.BroadcastHideChatViewAnimation ();
		if(onChatMessageSend != null){
			// The sender's own chair is passed as both source and target.
			onChatMessageSend (myChairIndex, myChairIndex, msg);
		}

		onCheckMusicPlayer ();
	}

	public void onCustomChatClicked() {
		if (onCustomChatOpened != null) {
			onCustomChatOpened ();
		}

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) {
            keyboard = TouchScreenKeyboard.Open(null, TouchScreenKeyboardType.Default);
        } else {
            // trick to test for PC
            SendCustomChatMessage( "Custom Message" );
        }
	}

	void onCheckMusicPlayer(){
	}
}
