/*
 * Packs a replacement token and a callback into an AuthTokenExpiredModel and publishes it on the
 * AUTH_TOKEN_EXPIRED PubSub channel.
 */
using System;
using Newtonsoft.Json.Linq;

public class AuthTokenUpdates {

	public static void BroadcastExpiredToken (string newToken, Action callback)
	{
		AuthTokenExpiredModel authTokenExpiredModel = new AuthTokenExpiredModel (newToken, callback);
		PubSub.Broadcast(PubSubSubscriptionsType.AUTH_TOKEN_EXPIRED, authTokenExpiredModel);
	}

}
