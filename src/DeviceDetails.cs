/*
 * Takes one snapshot of device and app details from Unity's SystemInfo and Application when
 * constructed, and GuestChannelCreateUserApi passes it to GuestChannel.open.
 */
using System;
using UnityEngine;

public class DeviceDetails 
{
	public string deviceId;
	public string deviceModel;
	public string deviceOS;
	public string language;
	public string product;
	public string version;
	public string platform;
	public string timeZone;

	public DeviceDetails ()
	{
		// Each instance gets a new id: "PS" followed by the GUID's 32 hex digits in "N" format,
		// which has no hyphens.
		this.deviceId = "PS" + Guid.NewGuid().ToString("N");
		this.deviceModel = SystemInfo.deviceModel;
		this.deviceOS = SystemInfo.operatingSystem;
		this.language = Application.systemLanguage.ToString();
		this.product = Application.productName;
		this.version = Application.version;
		this.platform = Application.platform.ToString();
		this.timeZone = TimeZone.CurrentTimeZone.DaylightName;
	}
}
