/*
 * Each render, the exit button is bound to one of two behaviours. When the room is not "running",
 * is a cash game, or there is no chair index, a press crossfades to an exit-to-lobby button for
 * four seconds. Otherwise a press broadcasts the exit-to-lobby pop-up.
 */
using UnityEngine;
using DG.Tweening;

public class ExitButtonView : MonoBehaviour
{
    public UnityEngine.UI.Button exitButton;
    public UnityEngine.UI.Button exitToLobbyButton;

    public CanvasGroup exitCanvas;
    public CanvasGroup exitToLobbyCanvas;

    Sequence seq;

    public void renderView(string roomStatus,SelectedRoomType roomType ,int? myChairIndex)
    {
        exitButton.onClick.RemoveAllListeners();
        gameObject.SetActive(true);
        // Example: status "running", a non-cash room and chair 3 give the pop-up; change any one
        // of these and the lobby-button swap is used.
        if (roomStatus != "running" || roomType == SelectedRoomType.CASH_GAME || myChairIndex==null)
        {
            exitButton.onClick.AddListener(() =>
            {
                setExitButtonListenerWithExitToLobbyButton();
            });
        }else{
            exitButton.onClick.AddListener(() =>
            {
                setExitButtonListenerWithExitToLobbyPopUp();
            });
        }
    }

    void setExitButtonListenerWithExitToLobbyButton()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        showExitToLobbyButtonGameExit();
    }

    void setExitButtonListenerWithExitToLobbyPopUp()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowExitToLobbyView();
    }

    public void onExitToLobbyClicked()
    {
        Debug.Log("Exiting to Lobby Clicked");
        TableUpdates.instance.exitToLobby();
    }

    void showExitToLobbyButtonGameExit()
    {
        // Raycast blocking flips at once while the fades take 0.5s, so the lobby button accepts
        // clicks before it is fully visible.
        setCanvasInteractable(exitToLobbyCanvas, true);
        setCanvasInteractable(exitCanvas, false);

        seq.Kill();
        seq = DOTween.Sequence();
        seq.Append(exitCanvas.DOFade(0.0f, 0.5f)).Join(exitToLobbyCanvas.DOFade(1.0f, 0.5f));
        // After 4 seconds RestExitButton, invoked by name, fades back to the exit button.
        Invoke("RestExitButton", 4.0f);
    }

    void RestExitButton()
    {
        setCanvasInteractable(exitCanvas, true);
        setCanvasInteractable(exitToLobbyCanvas, false);

        seq.Kill();
        seq = DOTween.Sequence();
        seq.Append(exitToLobbyCanvas.DOFade(0.0f, 0.5f)).Join(exitCanvas.DOFade(1.0f, 0.5f));
    }
    
    /// <summary>
    /// Only blocksRaycasts changes; what the player sees comes from the DOFade tweens.
    /// </summary>
    void setCanvasInteractable(CanvasGroup group,bool istrue)
    {
        group.blocksRaycasts = istrue;
    }
}
