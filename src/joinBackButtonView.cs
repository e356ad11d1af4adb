/*
 * Shows or hides a join-back button from the room state and, on click, asks TableUpdates to join
 * the opened sub-room. renderView picks visibility. Listeners are cleared before each show or
 * hide, so repeated renders never stack click handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;


public class JoinBackButtonView : MonoBehaviour
{
    public Button joinBackButton;

    public JoinBackButtonView()
    {

    }

    public void renderView(string roomId,int? myChairIndex, bool isRoomFull)
    {

        SelectedRoomType selectedRoomType = TableSelectedRoomUpdates.getRoomType();
        bool isRebuyActive = false;
        bool isNotEnoughActive = false;

        if (RebuyView.instance != null)
            isRebuyActive = RebuyView.instance.isCurrentlyActive();

        if (NotEnoughAmountToJoinRoomView.instance != null)
            isNotEnoughActive = NotEnoughAmountToJoinRoomView.instance.isCurrentlyActive();

        // This room id hides the button before any other condition is checked.
        if (roomId == "pre_join:room")
        {
            joinBackButton.onClick.RemoveAllListeners();
        	this.gameObject.SetActive (false);
			return;
        }

        // Shown only when the player has no chair, the room has space, a room type is selected,
        // and neither the rebuy nor the not-enough-amount view is active. Any failing condition
        // hides it.
        if (myChairIndex == null && !isRoomFull && selectedRoomType != SelectedRoomType.NONE && !isRebuyActive && !isNotEnoughActive)
        {
            onGameplayTimedOut();
        }
        else
        {
            joinBackButton.onClick.RemoveAllListeners();
            this.gameObject.SetActive(false);
        }

    }

    void onGameplayTimedOut()
    {
        // Clearing first leaves exactly one click listener, however often this runs.
        joinBackButton.onClick.RemoveAllListeners();
        this.gameObject.SetActive(true);
        setjoinBackButtonListener();
    }

    void setjoinBackButtonListener()
    {
        joinBackButton.onClick.AddListener(() =>
        {
            OnJoinBackButtonClicked();
        });
    }
    void OnJoinBackButtonClicked()
    {
       
        TableUpdates.instance.joinOpenedSubRoom();
        this.gameObject.SetActive(false);

    }

    public void disableButton()
    {

        this.gameObject.SetActive(false);
    }

    public bool isInActiveState()
    {
        // activeInHierarchy is false whenever a parent is inactive, even if this object itself is
        // set active.
        return this.gameObject.activeInHierarchy;
    }

}
