using DeltaDNA;
using UnityEngine;
using Newtonsoft.Json;

public class UserProfileMAModel
{
    public GameEvent gameEvent;

    /// <summary>
    /// userProfile must not be null, because its fields are read directly.
    /// </summary>
    public UserProfileMAModel(UserProfile userProfile)
    {
        gameEvent = new GameEvent("userProfileUpdated");

        // Null or empty values are left out, so the event may carry neither parameter.
        if (!string.IsNullOrEmpty(userProfile.alias))
        {
            gameEvent.AddParam("userAliasName", userProfile.alias);
        }

        if (!string.IsNullOrEmpty(userProfile.profilePictureURL))
        {
            gameEvent.AddParam("userProfilePicUrl", userProfile.profilePictureURL);
        }
    }
}
