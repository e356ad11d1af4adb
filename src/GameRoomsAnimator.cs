/*
 * Stops any scroll momentum, then tweens the scroll content back to anchored position zero over
 * 0.2 s and runs the callback when done.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameRoomsAnimator : MonoBehaviour {
	public ScrollRect gameRoomsScrollRect;

	public void InitGameRoomsView(TweenCallback action)
	{
		gameRoomsScrollRect.velocity = Vector2.zero;
		gameRoomsScrollRect.content.DOAnchorPos (Vector2.zero, 0.2f).SetEase (Ease.InOutSine).OnComplete (action);
	}


}
