/*
 * Sends this device's details to the server. A new DeviceDetails is wrapped in a lobby update
 * event and placed between open and leave events. These go through a ChannelRequestHandler that
 * waits for device_info:reply. Success is logged and forwarded. Errors and timeouts are logged for
 * every topic but reach the caller only for the lobby channel topic.
 */
using UnityEngine;

public class LobbyUpdateDeviceInfoApi
{

	System.Action<ChannelResponse> onSuccess;
	
	System.Action<ChannelResponse> onError;
	
	System.Action<ChannelResponse> onTimeout;
	
	public LobbyUpdateDeviceInfoApi()
	{
	}
	
	public void updateDeviceInfo(System.Action<ChannelResponse> onSuccess, System.Action<ChannelResponse> onError, System.Action<ChannelResponse> onTimeout)
	{
		this.onSuccess = onSuccess;
		this.onError = onError;
		this.onTimeout = onTimeout;

		ClientChannelEvent openEvent = LobbyChannel.open();
		
		ClientChannelEvent updateDeviceInfoEvent = LobbyChannel.updateDeviceInfo(new DeviceDetails());
		
		ClientChannelEvent leaveEvent = LobbyChannel.leave();
		
		ChannelRequestHandler channelRequestHandler = new ChannelRequestHandler(openEvent, updateDeviceInfoEvent, leaveEvent);
		
		channelRequestHandler.execute("device_info:reply", onDeviceInfoReply, onChannelOpenError, onChannelOpenTimeout);
	}
	
	public void onDeviceInfoReply(ChannelResponse channelResponse)
	{
		Debug.Log("Update Device Info Done");

		if(onSuccess != null)
		{
			onSuccess(channelResponse);
		}
	}
	
	public void onChannelOpenError(ChannelResponse resp)
	{
		// Logging comes before the topic check, so errors on any topic are recorded even when the
		// callback is skipped; resp.data must not be null here.
		Debug.LogError("Update Device Info Error:" + resp.data.ToString());

		if(onError != null && resp.topic == "v3_0:lobby:channel")
		{
			onError(resp);
		}
	}
	
	public void onChannelOpenTimeout(ChannelResponse resp)
	{
		Debug.Log("Update Device Info Timeout:" + resp.data.ToString());
		
		if(onTimeout != null && resp.topic == "v3_0:lobby:channel")
		{
			onTimeout(resp);
		}
	}
	
}
