/*
 * Wraps request data as an object holding request and request_id. The ID is ten random characters,
 * then _userId when a user ID is known, then _V_appVersion when one is set, for example
 * XXXXXXXXXX_42_V_1.3.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ChannelRequest {
	public static JObject Create(JObject data) {
        JObject request = new JObject {
            { "request", data }
        };  
        string requestID = RandomStringGenerator.RandomString(10);
        try {
            MainModel mainModel = MainUpdates.instance.mainModel;
            UserProfile userProfile = mainModel.userProfile;
            if(userProfile != null && !String.IsNullOrEmpty(userProfile.userId)) {
                requestID = requestID + "_" + userProfile.userId;
            }

            string appVersion = mainModel.appVersion;
            if (!String.IsNullOrEmpty(appVersion)) {
                requestID = requestID + "_V_" + appVersion;
            }
        } catch {
            Debug.LogError("Request ID append error");
        }
        request["request_id"] = requestID;
        return request;
	}
}
