/*
 * Sends a guest-user creation request. It builds the open event from the device details and the
 * leave event, hands both to a ChannelRequestHandler waiting for the "create_guest:reply" event,
 * and relays the outcome to the caller's callbacks. The callbacks live in instance fields, so
 * calling createUser again on the same instance replaces them.
 */
using UnityEngine;
using System;

public class GuestChannelCreateUserApi {

	private Action<ChannelResponse> onSuccess;
	private Action<ChannelResponse> onError;
	private Action<ChannelResponse> onTimeout;


	public GuestChannelCreateUserApi() {
	}

	public void createUser(DeviceDetails deviceDetails, Action<ChannelResponse> onSuccess, Action<ChannelResponse> onError, Action<ChannelResponse> onTimeout) {

		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;
		ClientChannelEvent GuestChannleOpenEvent = GuestChannel.open (deviceDetails);
		ClientChannelEvent clientChannelEvent = GuestChannel.leave ();
		ChannelRequestHandler ChannleRequestHandler = new ChannelRequestHandler (GuestChannleOpenEvent, null, clientChannelEvent);
		ChannleRequestHandler.execute ("create_guest:reply", onUserCreated, onChannelOpenError, onChannelOpenTimeout);

	}

	public void onUserCreated(ChannelResponse resp) {
		Debug.Log ("Created User Guest Channel");
		// A null callback is allowed; the reply is then only logged.
		if (onSuccess != null) {
			onSuccess (resp);
		}
	}

	public void onChannelOpenError(ChannelResponse resp) 
	{
		Debug.LogError ("User Guest Channel Error :" + resp.data);
		// Errors are forwarded only when the response topic equals this exact guest channel topic.
		// Responses on other topics are logged and dropped, and the timeout handler below applies
		// the same rule.
		if (onError != null && resp.topic == "v3_0:guest_user:channel") {
			onError (resp);
		}

	}

	public void onChannelOpenTimeout(ChannelResponse resp) 
	{
		Debug.Log ("User Guest Channel Timeout :" + resp.data);
		if (onTimeout != null && resp.topic == "v3_0:guest_user:channel") {
			onTimeout (resp);
		}


	}


}
