// Stand-in for the AppsFlyer install-attribution SDK: no attribution service here; it records and logs the user it is started and stopped for.
using UnityEngine;

public static class AppsFlyer
{
    public static bool isStarted { get; private set; }

    /// <summary>The user the attribution is started for; null when stopped.</summary>
    public static string customerUserId { get; private set; }

    public static void StartSDK(string customerUserId)
    {
        AppsFlyer.customerUserId = customerUserId;
        isStarted = true;
        Debug.Log("[AppsFlyer stand-in] StartSDK user " + customerUserId);
    }

    public static void StopSDK()
    {
        Debug.Log("[AppsFlyer stand-in] StopSDK user " + customerUserId);
        isStarted = false;
        customerUserId = null;
    }
}
