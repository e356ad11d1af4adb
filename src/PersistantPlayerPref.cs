using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Single persistent store for tokens, settings and cached game data. Values pass through
/// PlayerPrefsPlusDatabase, so only the types its binder allows can be read back.
/// </summary>
public class PersistantPlayerPref : MonoBehaviour
{
    public static PersistantPlayerPref instance = null;

    private PlayerPrefsPlusDatabase playerPrefDatabase;

    private string achievementsData;

    private string avatarsData;

    private string iapsData;

    // Callback method when token has expired
    private AuthTokenExpiredDelegate authTokenExpiredDelegate;

    // Contains Expired Access Token
    private AuthTokenExpiredModel authTokenExpiredModel;

    // Use this for initialization
    void Awake()
    {
        // The first instance becomes the singleton and owns the database; later copies destroy
        // their own object.
        if (instance == null)
        {
            instance = this;
            playerPrefDatabase = new PlayerPrefsPlusDatabase();
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        // Subscribes in Start, after every Awake has run, so that the singleton already exists.
        authTokenExpiredDelegate = new AuthTokenExpiredDelegate(onAuthTokenExpired);
        PubSub.Subscribe(PubSubSubscriptionsType.AUTH_TOKEN_EXPIRED, authTokenExpiredDelegate);
    }

    private void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.AUTH_TOKEN_EXPIRED, authTokenExpiredDelegate);
    }

    public void onAuthTokenExpired(AuthTokenExpiredModel authTokenExpiredModel)
    {
        // Only stores the model here. The save happens in Update on the main thread, where Unity
        // APIs may be called.
        this.authTokenExpiredModel = authTokenExpiredModel;
    }

    /// <summary>
    /// Pending values are written once and then nulled, so each value is saved only once. If
    /// several arrive in one frame, only the last is written.
    /// </summary>
    void Update()
    {
        //UI needs to be updated in main thread so we need Update Method here, can't call Unity APIs inside pubsub
        if (achievementsData != null)
        {
            playerPrefDatabase.Save("ACHIEVEMENTS_DATA", achievementsData);
            achievementsData = null;
        }

        if (avatarsData != null)
        {
            playerPrefDatabase.Save("AVATARS_DATA", avatarsData);
            avatarsData = null;
        }

        if (iapsData != null)
        {
            playerPrefDatabase.Save("IAP_DATA", iapsData);
            iapsData = null;
        }

        if (authTokenExpiredModel != null)
        {
            // Fetch AuthToken to Get AuthTokenType from the saved AuthToken
            AuthToken authToken = fetchAuthToken();
            // Saving AuthToken with New AccessToken and Old AuthToken Type
            saveAuthToken(new AuthToken(authTokenExpiredModel.token, authToken.tokenType));

            if (authTokenExpiredModel.callback != null)
            {
                authTokenExpiredModel.callback();
            }

            // Broadcasts only after the token is saved and the callback has run, so listeners read
            // the new token.
            PubSub.Broadcast(PubSubSubscriptionsType.AUTH_TOKEN_UPDATED, new AuthTokenUpdatedModel());

            // Clearing the model after Updating
            authTokenExpiredModel = null;
        }
    }

    // Both the guest & FB token is using the same function name "fetchAuthToken" which will be overwritten
    // hence created a public function wrapper to the same function
    public AuthToken FetchAuthToken()
    {
        return fetchAuthToken();
    }

    // both the guest & FB token is using the same function name "saveAuthToken" which will be overwritten later
    // hence creating different function in the wrapper which calls the same functionality
    public void SaveAuthToken(AuthToken authToken)
    {
        saveAuthToken(authToken);
    }

    // both the guest & FB token is using the same function name "deleteGuestToken" which will be overwritten later
    // hence creating different function in the wrapper which calls the same functionality
    public void DeleteGuestToken()
    {
        deleteGuestToken();
    }

    // both the guest & FB token is using the same function name "deleteFBToken" which will be overwritten later
    // hence creating different function in the wrapper which calls the same functionality
    public void DeleteFBToken()
    {
        deleteFBAuthToken();
    }

    public void DeleteAllTokens()
    {
        deleteAllToken();
    }

    //private functions

    private void saveAuthToken(AuthToken authToken)
    {
        Debug.Log("Saving token: " + authToken.tokenType);
        if (authToken.tokenType == AuthTokenType.GUEST)
        {
            playerPrefDatabase.Save("GUEST_AUTH_TOKEN", authToken);
        }
        else if (authToken.tokenType == AuthTokenType.FACEBOOK)
        {
            playerPrefDatabase.Save("FB_AUTH_TOKEN", authToken);
        }
        // Logs the token that fetchAuthToken returns. That can be the Facebook token even when a
        // guest token was just saved.
        Debug.Log("Token After Storing is" + FetchAuthToken().tokenType);
    }

    // checking the authtoken if it is saved as FaceBook or Guest
    // return guest authtoken in case authtoken is not found
    private AuthToken fetchAuthToken()
    {
        AuthToken token = GetAuthToken("FB_AUTH_TOKEN");
        if (token != null)
            return token;
        else
            return GetAuthToken("GUEST_AUTH_TOKEN");
    }

    private void deleteGuestToken()
    {
        Debug.Log("Deleteing Guest Token");
        // Removes the key directly. Load treats a missing key as empty and returns null.
        PlayerPrefs.DeleteKey("GUEST_AUTH_TOKEN");
    }

    private void deleteFBAuthToken()
    {
        Debug.Log("Deleteing Facebook Token");
        PlayerPrefs.DeleteKey("FB_AUTH_TOKEN");
    }

    // Deleting all AuthTokens
    private void deleteAllToken()
    {
        Debug.Log("Deleting All Token");
        PlayerPrefs.DeleteKey("GUEST_AUTH_TOKEN");
        PlayerPrefs.DeleteKey("FB_AUTH_TOKEN");
    }

    /// <summary>
    /// Large data blobs are only queued here and are written on the next Update.
    /// </summary>
    public void SaveIAPData(string data)
    {
        iapsData = data;
    }

    public void SaveAchievementsData(string data)
    {
        achievementsData = data;
    }

    public void SaveAvatarsData(string data)
    {
        avatarsData = data;
    }

    public void SaveMusicVolume(float value)
    {
        playerPrefDatabase.Save("Music", value);
    }

    public string FetchAchievementsData()
    {
        return GetString("ACHIEVEMENTS_DATA");
    }

    public string FetchIAPData()
    {
        return GetString("IAP_DATA");
    }

    public string FetchAvatarsData()
    {
        return GetString("AVATARS_DATA");
    }

    public float FetchMusicVolume()
    {
        return GetFloat("Music");
    }

    public void SaveSFXVolume(float value)
    {
        playerPrefDatabase.Save("SFX", value);
    }

    public float FetchSFXVolume()
    {
        return GetFloat("SFX");
    }

    public void SetVibrationSetting(bool value)
    {
        playerPrefDatabase.Save("Vibration", value);
    }

    public void SaveHasPushNotificationTokenGenerated(bool value)
    {
        playerPrefDatabase.Save("PushNotificationGenerated", value);
    }

    /// <summary>
    /// Determines if push notification token generated.
    /// if user is logged via fb or guest its not regenerated push notification token agains.
    /// true: token is generated and login process is complete
    /// false: login is processing
    /// </summary>
    /// <returns><c>true</c> if push notification token generated; otherwise, <c>false</c>.</returns>
    public bool hasGeneratedPushNotification()
    {
        return GetBool("PushNotificationGenerated");
    }

    public bool IsVibrationEnabled()
    {
        // Vibration defaults to on when nothing has been saved.
        return GetBool("Vibration", true);
    }

    public void SavePushNotificationValue(string value)
    {
        playerPrefDatabase.Save("PushNotificationToken", value);
    }

    public string getPushNotificationValue()
    {
        return GetString("PushNotificationToken");
    }

    public void SaveHasAskedForPushNotification(bool value)
    {
        playerPrefDatabase.Save("PushNotificationAsked", value);
    }

    public bool hasAskedForPushNotification()
    {
        return GetBool("PushNotificationAsked");
    }

    /// <summary>
    /// Defaults to 1, so an unsaved music or SFX volume reads as full.
    /// </summary>
    float GetFloat(string key, float returnOnEmpty = 1f)
    {
        object result = playerPrefDatabase.Load(key);
        if (result == null)
        {
            return returnOnEmpty;
        }

        // Unboxing throws if the key holds another stored type, for example an int saved under a
        // float key.
        return (float)result;
    }

    int GetInt(string key, int returnOnEmpty = 0)
    {
        object result = playerPrefDatabase.Load(key);
        if (result == null)
        {
            return returnOnEmpty;
        }

        return (int)result;
    }

    bool GetBool(string key, bool returnOnEmpty = false)
    {
        object result = playerPrefDatabase.Load(key);
        if (result == null)
        {
            return returnOnEmpty;
        }

        return (bool)result;
    }

    string GetString(string key)
    {
        object result = playerPrefDatabase.Load(key);
        if (result == null)
        {
            return null;
        }

        return (string)result;
    }

    private AuthToken GetAuthToken(string key)
    {
        object result = playerPrefDatabase.Load(key);
        if (result == null)
        {
            return null;
        }

        return (AuthToken)result;
    }

    #region Save And Get Stored Quotes
    public string GetQuotes()
    {
        return GetString("quotes");
    }

    /// <summary>
    /// A null list leaves the stored quotes unchanged. The list is stored as a JSON array string.
    /// </summary>
    public void UpdateQuotes(List<QuoteModel> quotesList)
    {
        if (quotesList != null)
        {
            playerPrefDatabase.Save("quotes", JArray.FromObject(quotesList).ToString());
        }
    }
    #endregion
}
