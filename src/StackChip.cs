/*
 * Animates a chip between its resting spot and a target with DOTween. Awake records the local
 * resting position and hides the chip. Each animation shows the chip and tweens its world
 * position, and on completion snaps it back to the resting position and hides it unless
 * shouldDisable is false.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class StackChip : MonoBehaviour {

	private Vector3 initialPosition;
    
	/// <summary>
	/// Looked up with GetComponent on every access; RequireComponent ensures the component exists.
	/// </summary>
	CanvasGroup canvasGroup {
		get {
			return GetComponent<CanvasGroup>();
		}
	}
    
    void Awake () {
        initialPosition = transform.localPosition;
        onSetCanvasGroup(false);
    }

    public void doChipAnimation(Vector3 endPosition, float timeForEachChipMovement, bool shouldDisable = true) {
        onSetCanvasGroup(true);
        Sequence seq = DOTween.Sequence();
		seq.Append(transform.DOMove(endPosition, timeForEachChipMovement)).SetEase(Ease.InOutSine); 
		seq.Play().OnComplete(() => { onMoveComplete(shouldDisable);});
    }

    public void doReverseChipAnimation(Vector3 endPosition, float timeForEachChipMovement, bool shouldDisable = true) {
        onSetCanvasGroup(true);

        // This local shadows the field: it holds the current world position, and the tween runs
        // from endPosition back to it.
        Vector3 initialPosition = transform.position;
        transform.position = endPosition;

        Sequence seq = DOTween.Sequence();
		seq.Append(transform.DOMove(initialPosition, timeForEachChipMovement)).SetEase(Ease.InOutSine); 
		seq.Play().OnComplete(() => { onMoveComplete(shouldDisable);});
    }

    void onMoveComplete(bool shouldDisable) {
        // Always returns to the local position recorded in Awake, so a chip left visible ends up
        // at its start, not at endPosition.
        transform.localPosition = initialPosition;
        onSetCanvasGroup(!shouldDisable);
    }

    public void Reset() {
        onMoveComplete(true);
    }

	private void onSetCanvasGroup (bool isState) {
		// Only alpha changes; the chip never blocks raycasts and is never interactable.
		canvasGroup.alpha = Convert.ToSingle (isState);
		canvasGroup.blocksRaycasts = false;
		canvasGroup.interactable = false;
	}

}
