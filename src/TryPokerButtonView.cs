/*
 * On click, broadcasts the click sound and loads the GameplayTutorial scene 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TryPokerButtonView : MonoBehaviour
{
    public Button tryPokerButton;

    private void Awake()
    {
        addButtonListener();
    }

    private void addButtonListener(){
        // Clearing runtime listeners first keeps the handler from being added twice.
        tryPokerButton.onClick.RemoveAllListeners();
        tryPokerButton.onClick.AddListener(onTryPokerButtonClicked);
    }

    private void onTryPokerButtonClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();

        Invoke("executeButtonAction", 0.2f);
    }

    private void executeButtonAction()
    {
        SceneManager.LoadScene("GameplayTutorial");
        CancelInvoke("executeButtonAction");
    }
}
