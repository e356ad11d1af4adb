/// <summary>
/// Callback signature whose handlers receive a FriendRequestUpdateModel and return nothing.
/// </summary>
public delegate void BuddyListRequestUpdateDelegate(FriendRequestUpdateModel friendRequestUpdateModel);
