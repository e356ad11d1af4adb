/*
 * Wraps each session payload in an FbSessionModel tagged with its type and publishes it on
 * FB_SESSION_SUBSCRIPTION. There, FacebookSessionController casts the data according to the tag.
 */
using UnityEngine;

public class FacebookSessionUpdates {

	public FacebookSessionUpdates () {
	}

	public static void BroadcastLoginSuccess(FacebookLoginSuccessModel fbLoginSuccessModel) {
		// A null payload is dropped and nothing is published. Logout, by contrast, always
		// publishes and carries no data.
		if (fbLoginSuccessModel == null) {
			return;
		}
		FbSessionModel fbSessionModel = new FbSessionModel ();
		fbSessionModel.fbSessionType = FbSessionType.LOGIN_SUCCESS;
		fbSessionModel.data = fbLoginSuccessModel;
		PubSub.Broadcast (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionModel);
	}

	public static void BroadcastMerge(MergeUserModel mergeUserModel) {
		if (mergeUserModel == null) {
			return;
		}
		FbSessionModel fbSessionModel = new FbSessionModel ();
		fbSessionModel.fbSessionType = FbSessionType.MERGE;
		fbSessionModel.data = mergeUserModel;
		PubSub.Broadcast (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionModel);
	}

	public static void BroadcastLogoutSuccess() {
		FbSessionModel fbSessionModel = new FbSessionModel ();
		fbSessionModel.fbSessionType = FbSessionType.LOGOUT_SUCCESS;
		PubSub.Broadcast (PubSubSubscriptionsType.FB_SESSION_SUBSCRIPTION, fbSessionModel);
	}
}
