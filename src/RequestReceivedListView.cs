/*
 * Builds the received request list. Each render destroys the existing rows, then creates one
 * RequestReceivedListItemView from the prefab under the list parent for each non-null entry, and
 * lets that row draw itself. It also offers a scroll-to-top button, a way to stop the rows'
 * picture downloads, and a show/hide switch for the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RequestReceivedListView : MonoBehaviour {

    public CanvasGroup canvasGroup;
    public GameObject receivedListItemPrefab;
    public Transform receivedListItemParent;
    public Button scrollToTop;
    Vector3 originalPosition;


    public void renderReceivedListView(List<RequestReceiveListModel> requestReceiveListModel) {
        clearAll();

        // A null list leaves the panel empty, because clearAll has already run.
        if (requestReceiveListModel == null) return;
        originalPosition = receivedListItemParent.position;
        scrollToTop.onClick.AddListener(() => { onClickScrollToTop(); });
        foreach (RequestReceiveListModel item in requestReceiveListModel) {
            updateOrGenerateRequestReceiveListItems(item);
        }
    }

    void onClickScrollToTop() {
        // Only a parent moved more than 10 units up is snapped back to the position recorded at
        // the last render.
        if (receivedListItemParent.position.y > 10f) {
            receivedListItemParent.position = originalPosition;
        }
    }

    public void onSetCanvasGroup(bool isState) {
        canvasGroup.alpha = Convert.ToSingle(isState);
        canvasGroup.blocksRaycasts = isState;
    }

    void updateOrGenerateRequestReceiveListItems(RequestReceiveListModel requestReceiveListModel) {
        if (requestReceiveListModel == null) return;
        RequestReceivedListItemView requestReceivedListItemView = generateFriendListItem(requestReceiveListModel);
        requestReceivedListItemView.renderReceivedList(requestReceiveListModel);
    }

    RequestReceivedListItemView generateFriendListItem(RequestReceiveListModel friendList) {
        RequestReceivedListItemView requestReceivedListItemView = Instantiate(receivedListItemPrefab).GetComponent<RequestReceivedListItemView>();
        requestReceivedListItemView.transform.SetParent(receivedListItemParent, false);
        requestReceivedListItemView.transform.localScale = Vector3.one;
        return requestReceivedListItemView;
    }

    public void onStopItemCoroutines() {
        RequestReceivedListItemView[] itemsView = receivedListItemParent.GetComponentsInChildren<RequestReceivedListItemView>();
        for (int i = 0; i < itemsView.Length; i++) {
            itemsView[i].StopAllCoroutines();
        }
    }

    public void clearAll() {
        // GetComponentsInChildren<Transform> includes the parent's own transform along with every
        // nested one, so the parent is skipped. Destroy is deferred to the end of the frame.
        Transform[] items = receivedListItemParent.GetComponentsInChildren<Transform>();
        for (int i = 0; i < items.Length; i++) {
            if (items[i] != receivedListItemParent.transform) {
                Destroy(items[i].gameObject);
            }
        }
    }
}
