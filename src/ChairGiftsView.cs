/*
 * Shows a chair's gifts button and wires it to open the gifts popup for that chair's index. It
 * hides itself when the local player has no seat or the active scene is "GameplayTutorial".
 */
using GameUpdates;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChairGiftsView : MonoBehaviour
{
    public Button giftsButton;

    public void renderView(ChairRenderingData chairRenderingData, int chairIndex)
    {
        if (!chairRenderingData.myChairIndex.HasValue)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // renderView runs on every chair update, so old listeners are removed first to keep one
        // click handler.
        giftsButton.onClick.RemoveAllListeners();
        giftsButton.onClick.AddListener(() => OnGiftsClicked(chairIndex));

        if (SceneManager.GetActiveScene().name == "GameplayTutorial")
        {
            gameObject.SetActive(false);
        }
    }

    public void disableGiftButton()
    {
        gameObject.SetActive(false);
    }

    void OnGiftsClicked(int chairIndex)
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowGiftsView(chairIndex);
    }

}
