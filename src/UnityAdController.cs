/*
 * Singleton MonoBehaviour wrapping the Unity Ads SDK. The first instance initializes ads and
 * survives scene loads, and any later instance destroys its own GameObject. Ads play from two
 * fixed placement ids, one for plain videos and one for rewarded videos. A finished rewarded video
 * broadcasts a video watch success. A rewarded video that is not ready, or that fails, broadcasts
 * both a video watch failure and a server purchase failure.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdController : MonoBehaviour
{
    public string androidAppdId;
    public string iOSAppId;

    private static UnityAdController _instance = null;
    public static UnityAdController Instance { get { return _instance; } private set { _instance = value; } }

    private string normalAdZoneId = "video";
    private string rewardedAdZoneId = "rewardedVideo";

    void Awake()
    {

        if (Instance == null)
        {
            // Initializes with androidAppdId and with test mode off, which is the second argument.
            Advertisement.Initialize(androidAppdId, false);
            DontDestroyOnLoad(gameObject);
            // Once this is set, copies created in later scenes find a non-null Instance that
            // differs from themselves, and they destroy their GameObject.
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public bool isInitliazed()
    {
        return Advertisement.isInitialized;
    }

    public bool isAdReady()
    {
        // The placement must be ready and the platform must support ads.
        return Advertisement.IsReady(normalAdZoneId) && Advertisement.isSupported;
    }

    public bool isRewardedAdReady()
    {
        return Advertisement.IsReady(rewardedAdZoneId) && Advertisement.isSupported;
    }

    public void ShowAd()
    {
        if (isAdReady())
        {
            // For plain ads the result is only logged and triggers nothing else.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(normalAdZoneId, options);
        }
    }

    public void ShowRewardedAd()
    {
        if (isRewardedAdReady())
        {
            var options = new ShowOptions { resultCallback = HandleRewardedAdShowResult };
            Advertisement.Show(rewardedAdZoneId, options);
        }
        else
        {
            // A rewarded ad that is not ready counts as a failure and notifies both the video
            // watch and the purchase listeners immediately.
            VideoWatchUpdates.BroadcastVideoWatchFailure();
            IAPUpdates.BroadcastServerPurchaseFailure();
        }
    }

    //Normal Ads Show Result
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                Debug.Log("** Ad Show Failed **");
                break;
            case ShowResult.Skipped:
                Debug.Log("** Ad Show Skipped **");
                break;
            case ShowResult.Finished:
                Debug.Log("** Ad Show Finished **");
                break;
        }
    }

    //Rewarded Ads Show Result
    void HandleRewardedAdShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                Debug.Log("** Rewarded Ad Failed **");

                VideoWatchUpdates.BroadcastVideoWatchFailure();
                IAPUpdates.BroadcastServerPurchaseFailure();
                break;
            // A skipped rewarded ad broadcasts nothing, so listeners receive neither success nor
            // failure.
            case ShowResult.Skipped:
                Debug.Log("** Rewarded Ad Skipped **");
                break;
            case ShowResult.Finished:
                // Only a finished ad broadcasts success, passing the rewarded placement id.
                VideoWatchUpdates.BroadcastVideoWatchSuccess(rewardedAdZoneId);
                break;
        }
    }
}
