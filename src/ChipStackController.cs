/*
 * Moves an array of StackChip objects toward or back from a target position and can reset them.
 * The move happens either all at once or one chip at a time, with a coroutine waiting between
 * chips. The CanvasGroup is made visible before any move but never takes input. Coroutines stop
 * when the object is disabled or destroyed. The staggered move can report its end through an
 * optional callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class ChipStackController : MonoBehaviour {
	public StackChip[] stackChips; 
	public float deltaTimeBetweenChips = 0.1f;
	public float timeForEachChipMovement = 1.5f;

	/// <summary>
	/// GetComponent runs on every access. RequireComponent above makes sure the CanvasGroup exists.
	/// </summary>
	CanvasGroup canvasGroup{get{return GetComponent<CanvasGroup>();}}
	private void OnDisable() {
		StopAllCoroutines();
	}
	public void moveAllChipsAtOnce(Vector3 endPosition, bool doReverse, bool shouldDisable = true) {
		onSetCanvasGroup(true);
		foreach(StackChip chip in stackChips) {
			if(!doReverse){
				chip.doChipAnimation(endPosition, 0, shouldDisable);
			}else{
				chip.doReverseChipAnimation(endPosition, 0, shouldDisable);
			}
		}
	}
	/// <summary>
	/// Nothing happens while the object is inactive in the hierarchy, because a coroutine can't
	/// start then. In that case onAnimationDone is never called.
	/// </summary>
	public void doChipStackMovement(Vector3 endPosition , bool doReverse = false, bool shouldDisable = true,System.Action onAnimationDone = null) {
		if(gameObject.activeInHierarchy){
			onSetCanvasGroup(true);
			if(!doReverse){
				StartCoroutine(doChipStackAnimation(endPosition, shouldDisable, onAnimationDone));
			}else{
				StartCoroutine(doReverseChipStackAnimation(endPosition, shouldDisable, onAnimationDone));
			}
		}
	}

	public void Reset() {
		foreach(StackChip chip in stackChips) {
			chip.Reset();
		}
	}
	IEnumerator doChipStackAnimation(Vector3 endPosition, bool shouldDisable , System.Action onAnimationDone) {
		
		foreach(StackChip chip in stackChips) {
			chip.doChipAnimation(endPosition, timeForEachChipMovement, shouldDisable);
			yield return new WaitForSeconds(deltaTimeBetweenChips);
		}
		// The callback runs one deltaTimeBetweenChips after the last chip starts, whatever
		// timeForEachChipMovement is. With 5 chips and 0.1 s between them, it runs at 0.5 s.
		if(onAnimationDone != null)onAnimationDone();
	}

	IEnumerator doReverseChipStackAnimation(Vector3 endPosition, bool shouldDisable , System.Action onAnimationDone) {
		
		foreach(StackChip chip in stackChips) {
			chip.doReverseChipAnimation(endPosition, timeForEachChipMovement, shouldDisable);
			yield return new WaitForSeconds(deltaTimeBetweenChips);
		}
		if(onAnimationDone != null)onAnimationDone();
	}

	void onSetCanvasGroup(bool isState){
		// Convert.ToSingle turns true into 1 and false into 0, so the group is either fully shown
		// or fully hidden.
		canvasGroup.alpha = System.Convert.ToSingle(isState);
		canvasGroup.blocksRaycasts = false;
		canvasGroup.interactable = false;
	}

    private void OnDestroy()
    {
		StopAllCoroutines();
    }
}
