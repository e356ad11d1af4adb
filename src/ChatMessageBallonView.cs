/*
 * Shows a chat balloon and hides it again after disableTime seconds.
 */
using UnityEngine;

public class ChatMessageBallonView : MonoBehaviour
{
	public float disableTime = 2f;

	public void Enable()
	{
		gameObject.SetActive(value: true);
		// Cancelling first restarts the countdown when the balloon is re-enabled.
		CancelInvoke();
		Invoke("Disable", disableTime);
	}

	public void Disable()
	{
		gameObject.SetActive(value: false);
	}
}
