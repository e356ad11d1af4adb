/*
 * Sends a shared-link event over the social channel between open and leave events, and waits for
 * the shared-link reply topic. A successful reply goes to the stored callback. Errors and timeouts
 * are only logged, with no topic check and no callback to the caller.
 */
using UnityEngine;

public class ShareLinkAPI : MonoBehaviour
{

	private System.Action<ChannelResponse> onSuccess;

    public void sendSharedLinkEvent(ClientChannelEvent sharedLinkEvent,System.Action<ChannelResponse> onSuccess)
    {
		this.onSuccess = onSuccess;
		ClientChannelEvent open = SocialChannel.open();
		ClientChannelEvent leave = SocialChannel.leave();

		ChannelRequestHandler channelRequestHandler =
			new ChannelRequestHandler(open, sharedLinkEvent, leave);

		channelRequestHandler.execute("user_shared_link:reply", onSharedLinkSuccess, onChannelOpenError, onChannelOpenTimeout);
	}

    public void onSharedLinkSuccess(ChannelResponse channelResponse)
    {
		Debug.Log("Shared Link success");
        if (onSuccess != null)
        {
            onSuccess(channelResponse);
        }
	}
	
	public void onChannelOpenError(ChannelResponse resp)
	{
        Debug.LogError("Shared Link error:" + resp.data.ToString());
    }

	public void onChannelOpenTimeout(ChannelResponse resp)
	{
        Debug.Log("Shared Link Timeout:" + resp.data.ToString());
	}
}
