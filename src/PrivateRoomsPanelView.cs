/*
 * Opens the private rooms panel on request. onEnable is called directly by the owner, since Unity
 * does not call a lowercase onEnable. It activates the object, wires the create-table and back
 * buttons, then requests the private cash game rooms. The server answers through one of three
 * callbacks: success, error or timeout. Success logs the returned JSON and sets a flag that Update
 * clears on the next frame. Back hides the object again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
/*
 * <summary>
 *  This view controls the logic and rendering of the whole Private Room view.
 *  This view has the panel of the Private Room view which is the edit view do to creation of Private Room.
 * </summary>
*/


public class PrivateRoomsPanelView : MonoBehaviour
{
    public Transform privateTableItemParent;
    public Transform privateTablePoolContainer;
    public List<PrivateTableItemView> privateTablePool;
    public CreatePrivateTableButtonView createPrivateTableButtonView;
    public CreatePrivateTableView createPrivateTableView;
    public Button backButton;
    bool isGetRoomSuccess = false;
     
    public void onEnable()
    {
        gameObject.SetActive(true);
        createPrivateTableButtonView.renderView(onEnableCreatePrivateTableView);
        addBackButtonListener();
        onGetPrivateCashGameRooms();
    }

    void Update()
    {
        if(isGetRoomSuccess== true)
        {
            isGetRoomSuccess = false;
        }
    }

    private void onGetPrivateCashGameRooms()
    {
        GetPrivateCashGameRoomsAPI getPrivateCashGameRoomsAPI = new GetPrivateCashGameRoomsAPI();
        getPrivateCashGameRoomsAPI.getPrivateCashGameRooms(PrivateRoomsChannel.getPrivateCashGameRooms(), onGetPrivateRoomsSuccess, onGetPrivateRoomsError, onGetPrivateRoomsTimeout);
    }

    public void onGetPrivateRoomsSuccess(ChannelResponse response)
    {
        JObject JsonObject = response.data;
        Debug.Log(JsonObject.ToString());

        isGetRoomSuccess = true;
    }

    public void onGetPrivateRoomsError(ChannelResponse response)
    {
        Debug.Log("On Get Room Error");
    }

    public void onGetPrivateRoomsTimeout(ChannelResponse response)
    {
        Debug.Log("On Get Room TimeOut");
    }

    private void onEnableCreatePrivateTableView()
    {
        createPrivateTableView.onRenderView();
    }

    private void addBackButtonListener()
    {
        // Listeners are cleared first because onEnable can run on every opening, and each run
        // would otherwise add another onBackClicked call.
        backButton.onClick.RemoveAllListeners();
        backButton.onClick.AddListener(onBackClicked);
    }

    private void onBackClicked()
    {
        onDisable();
    }

    /// <summary>
    /// Moves each pooled table item back under the pool container, resetting its local position and
    /// scale; SetParent with false keeps those local values instead of the item's world position.
    /// </summary>
    private void putItemBackToContainer()
    {
        for (int i = 0; i < privateTablePool.Count; i++)
        {
            GameObject item = privateTablePool[i].gameObject;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            item.transform.SetParent(privateTablePoolContainer,false);
        }
    }

    private void onDisable()
    {
        gameObject.SetActive(false);
    }
}
