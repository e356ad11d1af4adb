/*
 * Passes an avatars model to the panel when shown, and returns the panel's cells to their pool
 * when onDisable is called.
 */
using UnityEngine;

public class AvatarsView : MonoBehaviour
{
	public AvatarsPanel avatarsPanel;

	public void onAvatarsShow (AvatarsModel avatarsModel)
	{
		avatarsPanel.renderAvatarPanel (avatarsModel);
	}

	public void onDisable()
	{
		avatarsPanel.onPanelClose ();
	}
}
