/*
 * Top-level rooms screen. It shows or hides itself through a CanvasGroup and keeps
 * MainModel.isLobbyView in step: false while rooms are shown, true when hidden.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LobbyRoomsView : MonoBehaviour
{
    public LobbyRoomsPanelView lobbyRoomsPanelView;
    public CanvasGroup canvasGroup;


    public void renderRooms(LobbyViewItemClickModel lobbyItemClickModel)
    {

       // The flag is cleared even when the click model is null and nothing renders.
       MainUpdates.instance.mainModel.isLobbyView = false;
        if (lobbyItemClickModel == null) return;
        // The slider is reset to 0 first so it matches the first room that renderView draws.
        lobbyRoomsPanelView.resetRoomSelectorSlider();
        lobbyRoomsPanelView.renderView(lobbyItemClickModel);
    }

    public void disable()
    {        
        
        MainUpdates.instance.mainModel.isLobbyView = true;
        onSetCanvasGroup(false);
    }

    public void enable()
    {
        
        MainUpdates.instance.mainModel.isLobbyView = false;
        onSetCanvasGroup(true);

    }


    
    public void onSetCanvasGroup(bool isState) {
         // Convert.ToSingle gives 1 or 0, so the group is either fully shown or hidden, and it
         // stops catching clicks while hidden.
         canvasGroup.alpha = System.Convert.ToSingle(isState); ;
        canvasGroup.blocksRaycasts = isState;
    }

}
