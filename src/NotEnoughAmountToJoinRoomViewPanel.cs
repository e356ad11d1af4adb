/*
 * Renders the not-enough-chips or not-enough-gold pop-up. It fills the IAP item window, sets the
 * header, info text and images according to the currency type, and shows either the close button
 * or the exit-to-lobby button according to the screen type. enable toggles between rendering and
 * closing through isScreenEnabled. disable resets that flag, makes the item buttons clickable
 * again and clears the table's purchase flag. The canvas group lets the panel be faded out without
 * deactivating it.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughAmountToJoinRoomViewPanel : MonoBehaviour {
    /// <summary>
    /// When true, the next enable call renders the panel. enable flips it, and disable sets it back
    /// to true.
    /// </summary>
    private bool isScreenEnabled = true;

    public CloseButtonView closeButton;
    public CloseButtonView exitToLobbyButton;
    public TMP_Text headerText;
    public Text infoText;
    public CanvasGroup canvasGroup;
    public Image[] chipsAndGoldShatteredImages;
    public Sprite chipsImage, goldImage;
    /// <summary>
    /// Screen type of the last render. enable reads it to decide whether a repeated call renders
    /// again instead of closing.
    /// </summary>
    NotEnoughsAmountToJoinRoom.NotEnoughScreenType previousNotEnoughScreeenType;
    public NotEnoughAmountToJoinRoomViewWindow notEnoughChipsToJoinRoomViewWindow;

    /// <summary>
    /// A call while the panel is shown hides it, and a close readies the next call to show it; a rebuy screen is rendered again rather than
    /// closed, so a repeated rebuy request keeps it up.
    /// </summary>
    public void enable(NotEnoughsAmountToJoinRoom notEnoughChipsToJoinRoom) {
        if(isScreenEnabled) {
            renderNotEnoughAmountToJoinPanel(notEnoughChipsToJoinRoom);
            isScreenEnabled = false;
        } else {
            if (previousNotEnoughScreeenType == NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_GAMEPLAY_REBUY)
                renderNotEnoughAmountToJoinPanel(notEnoughChipsToJoinRoom);
            else
                disable();
           isScreenEnabled = true;
        }
    }

    void renderNotEnoughAmountToJoinPanel(NotEnoughsAmountToJoinRoom notEnoughChipsToJoinRoom) {
        // The item window is filled before the panel object is activated.
        notEnoughChipsToJoinRoomViewWindow.enable(notEnoughChipsToJoinRoom);

        gameObject.SetActive(true);

        // Listeners are rebound on every render: the close button hides the panel and the exit
        // button leaves for the lobby.
        onSetCloseButtonListener();

        // Only these two types set the text and images; for any other value they keep whatever the
        // last render set.
        switch (notEnoughChipsToJoinRoom.iapType){
            case NotEnoughsAmountToJoinRoom.IAPType.CHIPS_IAP:
                headerText.text = "OUT OF CHIPS?";
                infoText.text = "OOPS! LOOK LIKE YOU DON'T HAVE ENOUGH CHIPS";
                onSetShatteredImage(chipsImage);
                break;
            case NotEnoughsAmountToJoinRoom.IAPType.GOLDS_IAP:
                headerText.text = "OUT OF GOLDS?";
                infoText.text = "OOPS! LOOK LIKE YOU DON'T HAVE ENOUGH GOLDS";
                onSetShatteredImage(goldImage);
                break;
        }

        previousNotEnoughScreeenType = notEnoughChipsToJoinRoom.notEnoughScreenType;

        // The rebuy screen swaps the close button for exit-to-lobby, leaving the player a choice
        // between buying and leaving. Every other screen type shows the close button instead.
        if (notEnoughChipsToJoinRoom.notEnoughScreenType == NotEnoughsAmountToJoinRoom.NotEnoughScreenType.NOT_ENOUGH_FOR_GAMEPLAY_REBUY) {
            closeButton.gameObject.SetActive(false);
            exitToLobbyButton.gameObject.SetActive(true);
        } else {
            exitToLobbyButton.gameObject.SetActive(false);
            closeButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Passes true, which the window forwards to each item's setClickButtonInteractble, so the item
    /// buttons are clickable when the panel next opens. Resetting isScreenEnabled makes the next
    /// enable call render the panel.
    /// </summary>
    public void disable() {
        notEnoughChipsToJoinRoomViewWindow.disableAllIAPItemButtons(true); 
        gameObject.SetActive(false);
        isScreenEnabled = true;
        if (TableUpdates.instance != null)
            TableUpdates.instance.isInPurchase = false;
    }

    /// <summary>
    /// Convert.ToSingle maps true to 1 and false to 0. With false the panel stays active but is
    /// invisible and lets clicks pass through.
    /// </summary>
    public void onSetCanvasGroup(bool isState) {
        canvasGroup.alpha = Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = isState;
    }

    public void onSetCloseButtonListener() {
        closeButton.renderCloseButtonView(disable);
        exitToLobbyButton.renderCloseButtonView(onExitToLobbyClicked);
    }

    void onSetShatteredImage(Sprite sprite) {
        for (int i = 0; i < chipsAndGoldShatteredImages.Length; i++) {
            chipsAndGoldShatteredImages[i].sprite = sprite;
        }
    }

    private void onExitToLobbyClicked() {
        if (TableUpdates.instance != null)
            TableUpdates.instance.exitToLobby();
    }

    private void RenderTextView(Text text, string message) {
        try { TextView.Render(text, message);
        } catch (NullTextLabelException) { }
    }
}
