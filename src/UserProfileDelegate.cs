/// <summary>
/// Callback shape that takes one UserProfile and returns nothing.
/// </summary>
public delegate void UserProfileDelegate(UserProfile userProfile);
