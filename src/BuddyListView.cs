/*
 * Renders the buddy-list panel once, when this component awakes.
 */
using UnityEngine;

public class BuddyListView : MonoBehaviour
{
    public BuddyListPanelView buddyListPanelView;

    private void Awake()
    {
        buddyListPanelView.onRenderBuddyListPanelView();
    }
}
