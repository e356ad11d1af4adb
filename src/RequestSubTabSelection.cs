/*
 * Switches a friend-request panel between sent and received tabs. Turning a tab on restyles it,
 * plays a click sound, shows its list, hides the other list and asks the request list panel to
 * fetch that list. The update methods then render the fetched list or show an empty-list message.
 */
using UnityEngine.UI;
using UnityEngine;

public class RequestSubTabSelection : MonoBehaviour
{

    public Toggle sentListTabView;
    public Toggle receivedListTabView;
    public RequestSentListView requestSentListView;
    public RequestReceivedListView requestReceivedListView;
    public GameObject listErrorMsgView;
    public RequestListPanelView requestListPanelView;
    public Text errorMsgText;

    public Text sentTabText;
    public Text receivedTabText;
    public Image sentTabImage;
    public Image receivedTabImage;
    public Color selectedFontColor;
    public Color unSelectedFontColor;

    public void renderRequestListTabsView()
    {
        // Listeners are added, not replaced, so each call adds one more handler to each toggle.
        sentListTabView.onValueChanged.AddListener((bool value) =>
        {
            onSentToggleClicked(value);
        });
        receivedListTabView.onValueChanged.AddListener((bool value) =>
        {
            onReceivedToggleClicked(value);
        });
        // Starts on the received tab; if it was off, this fires its handler and fetches that list.
        receivedListTabView.isOn = true;

    }

    public void onSentListTabUpdate(FriendRequestSentListModel friendRequestSentListModel)
    {
        // Any exception during the update is swallowed without logging.
        try
        {
            // A null model is ignored, and the view is left as it was.
            if (friendRequestSentListModel == null)
            {
                return;
            }

            // A null or empty list clears old rows and shows the empty message.
            if (friendRequestSentListModel.friendRequestSentList == null || friendRequestSentListModel.friendRequestSentList.Count == 0)
            {
                requestSentListView.clearAll();
                listErrorMsgView.SetActive(true);
                errorMsgText.text = "You don't have any friends sent request yet";
            }
            else if (friendRequestSentListModel != null && friendRequestSentListModel.friendRequestSentList.Count > 0)
            {
                listErrorMsgView.SetActive(false);
                requestSentListView.renderSentListView(friendRequestSentListModel.friendRequestSentList);
            }
        }
        catch
        {

        }
    }

    public void onReceivedListTabUpdate(FriendRequestReceivedListModel frdRequestReceivedListModel)
    {
        try
        {
            if (frdRequestReceivedListModel == null)
            {
                return;
            }

            // Same empty-list handling as the sent tab, with its own message.
            if (frdRequestReceivedListModel.friendRequestReceivedList == null || frdRequestReceivedListModel.friendRequestReceivedList.Count == 0)
            {
                requestReceivedListView.clearAll();
                listErrorMsgView.SetActive(true);
                errorMsgText.text = "You don't have any friends received request yet";

            }
            else if (frdRequestReceivedListModel != null && frdRequestReceivedListModel.friendRequestReceivedList.Count > 0)
            {
                listErrorMsgView.SetActive(false);
                requestReceivedListView.renderReceivedListView(frdRequestReceivedListModel.friendRequestReceivedList);
            }
        }
        catch
        {

        }
    }

    void onSentToggleClicked(bool isOn)
    {
        if (isOn)
        {
            sentTabText.color = selectedFontColor;
            // The tab image is hidden on the selected tab and shown again on the other.
            sentTabImage.enabled = false;
            EffectsUpdates.BroadcastButtonClickSound();
            requestSentListView.onSetCanvasGroup(true);
            requestReceivedListView.onSetCanvasGroup(false);
            requestListPanelView.getFriendRequestSentList();
            // Clears the other tab's empty message; the list update sets it again if needed.
            listErrorMsgView.SetActive(false);
        }
        else
        {
            // Turning off only restyles; the list views are switched by the tab that turns on.
            sentTabText.color = unSelectedFontColor;
            sentTabImage.enabled = true;
        }
    }

    void onReceivedToggleClicked(bool isOn)
    {
        if (isOn)
        {
            receivedTabText.color = selectedFontColor;
            receivedTabImage.enabled = false;
            EffectsUpdates.BroadcastButtonClickSound();
            requestSentListView.onSetCanvasGroup(false);
            requestReceivedListView.onSetCanvasGroup(true);
            requestListPanelView.getFriendRequestReceivedList();
            listErrorMsgView.SetActive(false);
        }
        else
        {
            receivedTabImage.enabled = true;
            receivedTabText.color = unSelectedFontColor;
        }
    }
}
