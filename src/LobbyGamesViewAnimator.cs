/*
 * Pops the four lobby game icons in from zero scale. Init shrinks them, and AnimateLobbyGamesIcons
 * plays a single sequence that scales them to full size and then runs the callback.
 */
using UnityEngine;
using DG.Tweening;

public class LobbyGamesViewAnimator : MonoBehaviour {

	public Transform cashGamesTransform;
	public Transform tournmentsTransform;
	public Transform slotMachineTransform;
	public Transform fortuneWheelTransform;
	Sequence seq;


	public void AnimateLobbyGamesIcons(TweenCallback action)
	{
		// Killing the previous sequence first stops two runs from overlapping; with false, its
		// completion callback is skipped.
		seq.Kill (false);
		seq = DOTween.Sequence();
		seq.PrependInterval(0.2f).Append(cashGamesTransform.DOScale(Vector3.one,0.5f).SetEase(Ease.InCubic)).Insert(0f,tournmentsTransform.DOScale(Vector3.one,0.5f).SetEase(Ease.InCubic).SetDelay(0.4f)).Insert(0f,slotMachineTransform.DOScale(Vector3.one,0.5f).SetEase(Ease.InCubic).SetDelay(0.5f)).Insert(0f,fortuneWheelTransform.DOScale(Vector3.one,0.5f).SetEase(Ease.InCubic).SetDelay(0.6f)).OnComplete (action);
	}

	public void Init()
	{
		cashGamesTransform.localScale = Vector3.zero;
		tournmentsTransform.localScale= Vector3.zero;
		slotMachineTransform.localScale= Vector3.zero;
		fortuneWheelTransform.localScale = Vector3.zero;
	}
}
