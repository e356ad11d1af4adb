/*
 * Relays TableView's onAdditionalAction event to every table action button so they all re-render
 * from the same room state. The onGameplayJoiningBack event only disables the join-back button.
 * Handlers are attached in Start and detached in OnDestroy.
 */
using UnityEngine;

public class AdditionalActionView : MonoBehaviour
{
    public InviteFriendListener inviteFriendButtonView;
    public ChatButtonView chatButtonView;
    public ExitButtonView exitButtonView;
    public OptionButtonView optionMenuButtonView;
	public JoinBackButtonView joinBackButtonView;
    public MusicPlayerButtonView musicPlayerButtonView;
    public MessageCentreNotificationView messageCentreNotificationView;
    public GiftsView giftsView;

    void Start()
    {
        TableView.onAdditionalAction += onAddtionalActionUpdate;
		TableView.onGameplayJoiningBack += onGameplayJoiningBack;
		// The join-back button stays hidden until the first table update renders it.
		joinBackButtonView.gameObject.SetActive(false);
	}

    void OnDestroy()
    {
        TableView.onAdditionalAction -= onAddtionalActionUpdate;
		TableView.onGameplayJoiningBack -= onGameplayJoiningBack;
	}

    /// <summary>
    /// Each child view decides its own visibility and click handling from these arguments; for
    /// example, the chat button hides itself when myChairIndex is null.
    /// </summary>
    public void onAddtionalActionUpdate(string roomId,bool isRoomFull,string subRoomId,string roomStatus, SelectedRoomType roomType,int? myChairIndex,bool isChairEmpty)
    {
		inviteFriendButtonView.setListener(roomId,subRoomId,roomType, isChairEmpty);
        chatButtonView.renderView(subRoomId,roomType, myChairIndex);
        exitButtonView.renderView(roomStatus,roomType, myChairIndex);
        optionMenuButtonView.renderView(subRoomId,myChairIndex);
		joinBackButtonView.renderView(roomId,myChairIndex, isRoomFull);
        musicPlayerButtonView.renderView();
        messageCentreNotificationView.renderView();
        giftsView.renderGiftsView(subRoomId, roomType);
    }
		
	public void onGameplayJoiningBack()
	{
		joinBackButtonView.disableButton ();
	}
}
