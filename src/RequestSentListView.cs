/*
 * Builds the sent request list the same way as the received one, and passes itself to each row so
 * a cancelled row can call back. It also tracks the scroll position. A ScrollRect listener keeps
 * scrollBarValue equal to the vertical normalized position, and onRebuildScrollRect writes that
 * value back so the view can be restored after a row is removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RequestSentListView : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public GameObject sentListItemPrefab;
    public Transform sentListItemParent;
    public Button scrollToTop;
    Vector3 originalPosition;


    public ScrollRect scrollRect;
    /// <summary>
    /// Last vertical normalized position seen by the listener, from 1 at the top to 0 at the
    /// bottom. It is hidden from the Inspector because only code sets it.
    /// </summary>
    [HideInInspector]
    public float scrollBarValue;

    public void renderSentListView(List<RequestSentListModel> requestSentListModel) {
        onSetScrollRectListener();
        clearAll();
        // Null data returns after the listener is set and the rows are cleared, leaving an empty
        // list.
        if (requestSentListModel == null) return;
        originalPosition = sentListItemParent.position;
        scrollToTop.onClick.AddListener(() => { onClickScrollToTop(); });

        foreach (RequestSentListModel item in requestSentListModel) {
            updateOrGenerateFriendSendListItems(item);
        }
    }

    /// <summary>
    /// Called on each render so scrollBarValue follows the current scroll position.
    /// </summary>
    void onSetScrollRectListener() {
        scrollRect.onValueChanged.RemoveAllListeners();
        scrollRect.onValueChanged.AddListener((value) => {
            onScrollRectUpdate();
        });
    }

    void onScrollRectUpdate() {
        scrollBarValue = scrollRect.verticalNormalizedPosition;
    }

    public void onRebuildScrollRect() {
        scrollRect.verticalNormalizedPosition = scrollBarValue;
    }

    void onClickScrollToTop() {
        if (sentListItemParent.position.y > 10f) {
            sentListItemParent.position = originalPosition;
        }
    }

    public void onSetCanvasGroup(bool isState) {
        canvasGroup.alpha = Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = isState;
    }

    void updateOrGenerateFriendSendListItems(RequestSentListModel requestSentListModel) {
        if (requestSentListModel == null) return;
        RequestSentListItemView requestSentListItemView = generateFriendListItem(requestSentListModel);
        requestSentListItemView.renderSentList(requestSentListModel, this);
    }

    RequestSentListItemView generateFriendListItem(RequestSentListModel friendList) {
        RequestSentListItemView requestSentListItemView = Instantiate(sentListItemPrefab).GetComponent<RequestSentListItemView>();
        requestSentListItemView.transform.SetParent(sentListItemParent, false);
        requestSentListItemView.transform.localScale = Vector3.one;
        return requestSentListItemView;
    }

    public void onStopItemCoroutines() {
        RequestSentListItemView[] itemsView = sentListItemParent.GetComponentsInChildren<RequestSentListItemView>();
        for (int i = 0; i < itemsView.Length; i++) {
            itemsView[i].StopAllCoroutines();
        }
    }

    public void clearAll() {
        // The result also holds the parent's own transform, which is skipped. Destroy only takes
        // effect at the end of the frame.
        Transform[] items = sentListItemParent.GetComponentsInChildren<Transform>();
        for (int i = 0; i < items.Length; i++) {
            if (items[i] != sentListItemParent.transform) {
                Destroy(items[i].gameObject);
            }
        }
    }
}
