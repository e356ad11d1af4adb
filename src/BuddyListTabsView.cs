/*
 * Binds one action to each of the three tab items, then turns the friends tab on so its panel
 * shows first.
 */
using UnityEngine.UI;
using UnityEngine;

public class BuddyListTabsView : MonoBehaviour
{

    public BuddyListTabItem friendsTabItem;
    public BuddyListTabItem requestTabItem;
    public BuddyListTabItem referalTabItem;

    public void renderBuddyListTabsView(System.Action friendsTabAction, System.Action requestTabAction, System.Action referalTabAction)
    {
        friendsTabItem.renderToggleButton(friendsTabAction);
        requestTabItem.renderToggleButton(requestTabAction);
        referalTabItem.renderToggleButton(referalTabAction);

        // Unity raises onValueChanged only when isOn actually changes, so if the friends toggle is
        // already on, no action runs here.
        FriendsTabToggle().isOn = true;
    }

    public Toggle FriendsTabToggle()
    {
        return friendsTabItem.toggleButton;
    }

    public Toggle RequestTabToggle()
    {
        return requestTabItem.toggleButton;
    }

    public Toggle ReferralTabToggle()
    {
        return referalTabItem.toggleButton;
    }
}
