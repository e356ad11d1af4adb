/*
 * Plays a ripple on a set of circle images each time the gesture is clicked. The first circle in
 * the list grows to triple size while fading out, then snaps back, and it moves with its tween
 * sequence to the end of both lists so that clicks cycle through the circles. Sequences are
 * created once, one per image, when the component is first enabled.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

#pragma warning disable 0414

public class TouchHandGuesture : MonoBehaviour
{
	public List<Image> raiseCircles;

	private List<Sequence> raiseCirclesSeq = new List<Sequence>();

	private Vector3 raiseCircleEndScale = new Vector3(3f, 3f, 3f);

	private Vector3 raiseCircleStartScale = Vector3.one;

	#region Unity Methods
	private void OnEnable()
	{
		createSequenceList();
	}

	private void OnDisable()
	{
		CancelInvoke("AnimateRaiseCircles");
	}
	#endregion

	#region Private Methods
	private void AnimateRaiseCircles()
	{
		raiseCirclesSeq[0].Kill();
		raiseCirclesSeq[0] = DOTween.Sequence();
		// Over 0.7 s the circle scales to 3x and fades to 0 together, then resets scale and alpha
		// instantly so it is ready for its next turn.
		raiseCirclesSeq[0].Append(raiseCircles[0].transform.DOScale(raiseCircleEndScale, 0.7f))
			.Join(raiseCircles[0].DOFade(0f, 0.7f)).Append(raiseCircles[0].transform.DOScale(raiseCircleStartScale, 0f))
			.Join(raiseCircles[0].DOFade(1f, 0)).SetEase(Ease.Linear);
		// Example with circles A, B, C: this click animates A and the lists become B, C, A, so the
		// next click animates B.
		reOrderRaiseCircleList(raiseCircles[0], raiseCirclesSeq[0]);
	}
	#endregion

	#region Public Methods
	//to animate hand guesture create sequence list for same number of images in the list
	private void createSequenceList()
	{
		// Only fills when empty, so re-enabling adds no extra sequences; both lists must keep the
		// same length because they are reordered in step.
		if (raiseCirclesSeq.Count <= 0)
		{
			for (int i = 0; i < raiseCircles.Count; i++)
			{
				Sequence seq = DOTween.Sequence();
				raiseCirclesSeq.Add(seq);
			}
		}
	}

	//reorder images and animation sequence list 
	private void reOrderRaiseCircleList(Image imageItem, Sequence sequenceItem)
	{
		raiseCircles.Remove(imageItem);
		raiseCircles.Add(imageItem);

		raiseCirclesSeq.Remove(sequenceItem);
		raiseCirclesSeq.Add(sequenceItem);
	}

	public void onClickGuesture()
	{
		AnimateRaiseCircles();
	}
	#endregion
}
