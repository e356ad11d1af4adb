/*
 * Builds the join for the guest user channel and the matching leave with no payload. The join
 * carries the device's identity, platform, OS, app version, time zone and language, plus the
 * install source.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class GuestChannel
{
	public static ClientChannelEvent open (DeviceDetails deviceDetails)
	{
        // The install source is read when open runs, so the join reports whatever
        // InstallSourceUpdates holds at that moment; its type is sent as a string.
        InstallSource installSource = InstallSourceUpdates.getInstallSource ();
        JObject data = new JObject {
			{ "device_id", deviceDetails.deviceId },
			{ "channel", "Unity" },
			{ "platform", deviceDetails.platform },
            { "product", deviceDetails.product },
			{ "model", deviceDetails.deviceModel },
			{ "os_version", deviceDetails.deviceOS },
			{ "app_version", deviceDetails.version },
			{ "time_zone", deviceDetails.timeZone },
			{ "language", deviceDetails.language },
            { "source_type", installSource.type.ToString() },
            { "source_value", installSource.value }
		};
		ChannelJoinRequest channelJoinRequest = new ChannelJoinRequest ("v3_0:guest_user:channel", ChannelRequest.Create (data));
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Join, channelJoinRequest);
		return clientChannelEvent;
	}

	public static ClientChannelEvent leave ()
	{
		ChannelLeaveRequest channelLeaveRequest = new ChannelLeaveRequest ("v3_0:guest_user:channel", null);
		ClientChannelEvent clientChannelEvent = new ClientChannelEvent (ClientChannelEventType.Leave, channelLeaveRequest);
		return clientChannelEvent;
	}
}
