/*
 * Sets the isQuickPlay bool on this GameObject's Animator, so other scripts can switch that
 * animation on or off.
 */
using UnityEngine;

public class QuickPlayAnimatorController : MonoBehaviour {

	Animator animator;

	private void Awake() {
		// Cached once here, so both setters need an Animator on this same GameObject.
		animator = GetComponent<Animator> ();
	}

	public void enableQuickPlayAnimation(){
		animator.SetBool ("isQuickPlay", true);
	
	}

	public void disableQuickPlayAnimation(){
		animator.SetBool ("isQuickPlay", false);
	}
}
