/*
 * Shows a list of message-centre entries under messageItemParent. onShowMessageCentrePanel
 * activates the panel and wires its back button. renderNotifiedMessages destroys the current
 * items, creates one MessageItemView per non-null model and passes each item the panel's hide
 * method as its close callback. It then sets the scroll area height to 100 for one message or 200
 * for more, and hides the panel when the list is null or empty. The back button stops coroutines
 * on the items before hiding the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessageCentrePanelView : MonoBehaviour
{
    public Button panelButton;
    public GameObject messageItemPrefab;
    public Transform messageItemParent;
    public LayoutElement scrollRectLayoutElement;

    /// <summary>
    /// activeInHierarchy is also false when a parent object is inactive, even if this object itself
    /// is active.
    /// </summary>
    public bool isPanelActive() {
        return gameObject.activeInHierarchy;
    }

    public void onShowMessageCentrePanel() {
        gameObject.SetActive(true);
        setBackButtonListener();
    }

    public void renderNotifiedMessages(List<MessageCentreModel> messages){
        this.clearAll();
        if (messages != null && messages.Count > 0)
        {
            renderMessagesItems(messages);
            // Height comes from the list's Count, null entries included, so a list of [null,
            // model] renders one item yet gets height 200.
            if (messages.Count == 1)
            {
                scrollRectLayoutElement.preferredHeight = 100;
            }
            else
            {
                scrollRectLayoutElement.preferredHeight = 200;
            }
            return;
        }
        // A null or empty list hides the panel after the old items have been cleared.
        onHideMessageCentrePanel();
    }

    private void renderMessagesItems(List<MessageCentreModel> messages)
    {
        foreach (MessageCentreModel messageCentreModel in messages)
        {
            updateOrGenerateMessageItems(messageCentreModel);
        }
    }

    private void updateOrGenerateMessageItems(MessageCentreModel messageCentreModel)
    {
        if (messageCentreModel == null)
        {
            return;
        }
        MessageItemView messageItemView = generateMessageItem(messageCentreModel);
        // Each item receives onHideMessageCentrePanel so it can close the whole panel itself.
        messageItemView.renderMessageItem(messageCentreModel, onHideMessageCentrePanel);
    }

    private MessageItemView generateMessageItem(MessageCentreModel messageCentreModel){
        // The prefab must carry a MessageItemView component, since the next step calls methods on
        // the result.
        MessageItemView messageItemView = Instantiate(messageItemPrefab).GetComponent<MessageItemView>();
        // Passing false keeps the prefab's local position and layout settings under the new
        // parent, instead of keeping its world position.
        messageItemView.transform.SetParent(messageItemParent, false);
        messageItemView.transform.localScale = Vector3.one;
        return messageItemView;
    }

    public void onHideMessageCentrePanel() {
        gameObject.SetActive(false);
    }

    private void setBackButtonListener() {
        // Clearing first stops repeated show calls from stacking back-button handlers.
        panelButton.onClick.RemoveAllListeners();
        panelButton.onClick.AddListener(() => onBackClicked());
    }

    private void onBackClicked()
    {
        onStopItemCoroutines();
        onHideMessageCentrePanel();
    }

    private void onStopItemCoroutines()
    {
        // GetComponentsInChildren without includeInactive finds only active items, so coroutines
        // on inactive items are not stopped here.
        MessageItemView[] messageItemViews = messageItemParent.GetComponentsInChildren<MessageItemView>();
        for (int i = 0; i < messageItemViews.Length; i++)
        {
            messageItemViews[i].StopAllCoroutines();
        }
    }

    private void clearAll()
    {
        // The result includes messageItemParent itself, which is why it is skipped below. Only
        // active descendants are found, so inactive children are not destroyed. Destroy takes
        // effect at the end of the frame, and the list is taken before new items are created, so
        // items added in the same call are never removed.
        Transform[] allChildren = messageItemParent.GetComponentsInChildren<Transform>();
        for (int i = 0; i < allChildren.Length; i++)
        {
            if (allChildren[i] != messageItemParent.transform)
            {
                Destroy(allChildren[i].gameObject);
            }
        }
    }
}
