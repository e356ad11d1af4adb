/*
 * Inspects channel replies for failures and relays refreshed tokens. getErrorType reads the
 * reply's success flag and, only when it is false, deserializes the response body into
 * ChannelResponseErrors and returns its error type; a successful reply returns null.
 * BroadcastExpiredTokenError reads the token under the response data, logs it and passes it with
 * the caller's callback to AuthTokenUpdates.
 */
using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ChannelResponseErrorTypes
{
    //Token Errors
    public const string unauthorizedToken = "UNAUTHORIZED_TOKEN";
    public const string expiredToken = "EXPIRED_TOKEN";
}

public class ChannelResponseErrorUpdates : MonoBehaviour
{
    public static string getErrorType(ChannelResponse resp)
    {
        JObject data = resp.data;

        bool success = (bool)data["success"];

        if (!success)
        {
            try
            {
                string jsonString = data["response"].ToString();

                ChannelResponseErrors channelResponseErrors = JsonConvert.DeserializeObject<ChannelResponseErrors>(jsonString);

                return channelResponseErrors.getErrorType();
            }
            catch (Exception e)
            {
                // A response body that fails to deserialize is logged here and also yields null.
                Debug.LogError("Intro Channel Error Response: " + e);
                return null;
            }
        }
        return null;
    }

    public static void BroadcastExpiredTokenError(ChannelResponse resp, Action callback)
    {
        string token = (string)resp.data["response"]["token"];
        Debug.Log("The new token is: " + token);
        AuthTokenUpdates.BroadcastExpiredToken(token, callback);
    }
}
