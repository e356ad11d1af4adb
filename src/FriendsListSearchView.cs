/*
 * Drives the friends-list search bar: a toggle expands or collapses the search field, typing swaps
 * the icon and locks the toggle, and finishing an edit starts a search. onRender must run first,
 * because it stores the FriendsListSearchUpdateView that every handler reaches through and it
 * attaches the listeners. Opening and closing both reset that view's search indexes and set its
 * isSearchOpened flag. Closing also clears the text and re-renders the full list.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendsListSearchView : MonoBehaviour
{
    public InputField searchInputField;
    public Toggle searchToggle;

    public Image searchIcon;
    public Sprite searchIconSprite;
    public Sprite closeIconSprite;

    public RectTransform searchViewRectTr;

    FriendsListSearchUpdateView friendsListSearchUpdateView;

    public bool isSearchClosed = true;

    public void onRender(FriendsListSearchUpdateView friendsListSearchUpdateView)
    {
        this.friendsListSearchUpdateView = friendsListSearchUpdateView;
        onAddSearchToggleListener();
        onAddSearchInputfieldListener();
    }

    public void onInputFieldClicked()
    {
        friendsListSearchUpdateView.friendsListPanelView.friendsListMessageView.onDisable();
    }

    #region SearchToggleLogic

    void onAddSearchToggleListener()
    {
        // Clearing first keeps repeated onRender calls from stacking duplicate handlers on the
        // toggle.
        searchToggle.onValueChanged.RemoveAllListeners();
        searchToggle.onValueChanged.AddListener((value) =>
        {
            onsearchToggleClicked(value);
        });
    }

    private void onsearchToggleClicked(bool isToggleOn)
    {
        if (isToggleOn)
        {
            onActivateSearchInputField();
        }
        else
        {
            onHideSeachInputField();
        }
    }

    public void onActivateSearchInputField()
    {
        // Widens the bar from its collapsed 60 by 60 size so the field has room;
        // onHideSeachInputField shrinks it back to 60 by 60.
        searchViewRectTr.sizeDelta = new Vector2(1100, 60);
        searchInputField.gameObject.SetActive(true);
        searchInputField.ActivateInputField();
        searchIcon.sprite = closeIconSprite;
        friendsListSearchUpdateView.resetIndexesForNewSearch();
        friendsListSearchUpdateView.isSearchOpened = true;
    }

    void onHideSeachInputField()
    {
        searchViewRectTr.sizeDelta = new Vector2(60, 60);
        searchInputField.DeactivateInputField();
        // Clearing the text raises onValueChanged, so onSearchValueUpdate runs with empty text;
        // the icon is set to the search sprite only afterwards, on the lines below.
        searchInputField.text = string.Empty;
        searchInputField.gameObject.SetActive(false);
        searchToggle.interactable = true;
        searchIcon.sprite = searchIconSprite;
        friendsListSearchUpdateView.isSearchOpened = false;
        // Restores the full, unfiltered friends list now that the search is closed.
        friendsListSearchUpdateView.friendsListPanelView.renderFriendsList();
        friendsListSearchUpdateView.resetIndexesForNewSearch();
    }

    #endregion


    #region SearchInputfieldLogic

    void onAddSearchInputfieldListener()
    {
        searchInputField.onValueChanged.RemoveAllListeners();
        searchInputField.onValueChanged.AddListener((value) =>
        {
            onSearchValueUpdate();
        });
        searchInputField.onEndEdit.RemoveAllListeners();
        searchInputField.onEndEdit.AddListener((value) =>
        {
            onSearchFriendsList();
        });
    }

    void onSearchValueUpdate()
    {
        // While there is text the toggle is locked, so the bar can't be collapsed mid-typing. An
        // empty field unlocks it and shows the close icon.
        if (searchInputField.text.Length > 0)
        {
            searchIcon.sprite = searchIconSprite;
            searchToggle.interactable = false;
        }
        else
        {
            searchIcon.sprite = closeIconSprite;
            searchToggle.interactable = true;
        }
    }

    void onSearchFriendsList()
    {
        // Empty text starts no request. A non-empty query clears the previous results and indexes
        // before fetching, so nothing from the last search carries over.
        if (searchInputField.text.Length > 0)
        {
            friendsListSearchUpdateView.friendsSearchListModel.Clear();
            friendsListSearchUpdateView.resetIndexesForNewSearch();
            friendsListSearchUpdateView.getFriendsSearchList(searchInputField.text);
        }
        searchIcon.sprite = closeIconSprite;
        // The toggle stays locked for one second after editing ends, then
        // resetToggleButtonInteractable unlocks it.
        Invoke("resetToggleButtonInteractable", 1);
    }

    void resetToggleButtonInteractable()
    {
        searchToggle.interactable = true;
        // Drops any other queued calls to this method, for example from several quick end-edits,
        // so one unlock is enough.
        CancelInvoke("resetToggleButtonInteractable");
    }


    #endregion
}
