/*
 * Creates a WWW request to the server's /user/auth path and returns it without waiting. The
 * request carries the stored auth token as a Bearer Authorization header, and the caller must
 * yield the returned object, for example through handleRequest.
 */
using System.Collections.Generic;
using UnityEngine;


public class UserLocationUpdateApi
{
	public UserLocationUpdateApi()
	{
	}

	public WWW callUpdateUserLocation()
	{
		string url = PhoenixServerInterface.instance.getHttpURL() + "/user/auth";
		

		WWWForm postData = new WWWForm ();

		byte[] postDataVar = postData.data;
		
		Dictionary<string, string> httpPostHeadersDic = new Dictionary<string, string>();
		
		string authToken = PersistantPlayerPref.instance.FetchAuthToken().token;
		
		string bearerAuthToken = "Bearer " + authToken;

		httpPostHeadersDic.Add("Authorization", bearerAuthToken);

		WWW updateUserLocationRequest = new WWW(url, null, httpPostHeadersDic);

		return updateUserLocationRequest;
	}
}
