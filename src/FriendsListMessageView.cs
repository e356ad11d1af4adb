/*
 * Shows a friends-list placeholder that starts hidden: an error notice with a disabled icon, or an
 * add-friends prompt whose icon runs the caller's action and then hides the view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FriendsListMessageView : MonoBehaviour
{
    public Button messageIconButton;
    public Image messageIconImage;
    public Sprite errorMessageIconSprite;
    public Sprite addFriendsMessageIconSprite;
    public Text messageText;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void onRenderMessageView(bool isErrorMessage , Action action) {

        gameObject.SetActive(true);
        // Clearing first keeps repeated renders from stacking listeners, which would run the
        // action once per earlier render.
        messageIconButton.onClick.RemoveAllListeners();
        messageIconButton.onClick.AddListener(() => {
         onAddButtonClicked(action);
     });

        messageIconImage.sprite = isErrorMessage ? errorMessageIconSprite : addFriendsMessageIconSprite;
        messageIconButton.interactable = isErrorMessage ? false : true;
        messageText.text = isErrorMessage ? "No results found for your query.Check your spelling or try again." : "Start adding friends to your list";
    }

    void onAddButtonClicked(Action action) {
        // With a null action the click does nothing and the view stays visible.
        if (action != null) {
          action();
          onDisable();
        }
    }

    public void onDisable() {
        gameObject.SetActive(false);
    }

}
