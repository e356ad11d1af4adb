/*
 * Requests a guest user from the server and keeps retrying until one is created. The response
 * callbacks only set flags; Update then saves the new guest token and calls the caller's callback,
 * or schedules a retry three seconds later. Timeouts retry at once, without the delay.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class PhoenixSocketGuestUserCreator : MonoBehaviour {


    private DeviceDetails deviceDetails;
    private Action onGuestUserCreationSuccess;

    private AuthToken authToken;
    private bool guestUserCreationSuccess;
    private bool guestUserCreationFailed;

    void Update() {
        if (guestUserCreationSuccess) {
            // The token is saved before the callback runs, so a reconnect started by the callback
            // finds it.
            PersistantPlayerPref.instance.SaveAuthToken (authToken);
            if (onGuestUserCreationSuccess != null) {
                onGuestUserCreationSuccess.Invoke ();
            }
            guestUserCreationSuccess = false;
        }
        // A refused request is asked again after a pause, so a server that keeps refusing is not
        // flooded.
        if (guestUserCreationFailed) {
            guestUserCreationFailed = false;
            Invoke ("retryCreateGuestUser", 3f);
        }
    }


    /// <summary>
    /// Stores the details and callback so a retry can reissue the same request; a new call replaces
    /// the stored callback.
    /// </summary>
    public void CreateGuestUser (DeviceDetails deviceDetails, Action onGuestUserCreationSuccess) {
        this.deviceDetails = deviceDetails;
        this.onGuestUserCreationSuccess = onGuestUserCreationSuccess;
        new GuestChannelCreateUserApi().createUser (deviceDetails, onUserCreated, onGuestChannelError, onGuestChannelTimeout);
    }

    private void onUserCreated (ChannelResponse resp) {
        JObject message = resp.data;
        // The cast needs a boolean "success" in the payload; on true the token is read from
        // response.token.
        bool success = (bool)message ["success"];
        if (success) {
            string tokenString = message ["response"] ["token"].ToString ();
            this.authToken = new AuthToken (tokenString, AuthTokenType.GUEST);
            guestUserCreationSuccess = true;
        } else {
            Debug.LogError ("Guest Creation Failed: " + resp.data.ToString ());
            guestUserCreationFailed = true;
        }
    }

    private void onGuestChannelError (ChannelResponse resp) {
        // resp and its data may be null here, so the log falls back to an empty string.
        Debug.LogError ("Guest Channel Error: " + (resp != null && resp.data != null ? resp.data.ToString () : ""));
        guestUserCreationFailed = true;
    }

    private void retryCreateGuestUser () {
        CreateGuestUser (deviceDetails, onGuestUserCreationSuccess);
    }

    private void onGuestChannelTimeout (ChannelResponse resp) {
        //Retry Because it should never timeout from backend
        CreateGuestUser (deviceDetails, onGuestUserCreationSuccess);
    }
}
