/*
 * Drives an Animator's possible-actions animation from effects events published through PubSub.
 * The component is subscribed only while enabled. A show event jumps the animator back to its
 * inactive state and sets the ShowPossibleActions flag. A hide event clears the flag.
 * getCurrentState reads layer 0 to report which state is playing.
 */
using System;
using UnityEngine;

public class PossibleActionAnimationController: MonoBehaviour
{
    static string activeState = "PossibleActionActive";
    static string inActiveState = "PossibleActionInActive";

    Animator animator;
    EffectsDelegate effectsDelegate;

    void Awake()
    {
        // An Animator must be on the same GameObject, because every later call goes through this
        // reference.
        animator = GetComponent<Animator>();   
    }

	void OnEnable ()
	{
		// The delegate is kept in a field so OnDisable unsubscribes the same instance that was
		// subscribed.
		effectsDelegate = new EffectsDelegate (onEffectsEvent);
		PubSub.Subscribe (PubSubSubscriptionsType.EFFECTS, effectsDelegate);
	}

	void OnDisable ()
	{
		PubSub.Unsubscribe (PubSubSubscriptionsType.EFFECTS, effectsDelegate);
	}

    public void onEffectsEvent (EffectsEvent effectsEvent)
    {
        PossibleActionState currentState = getCurrentState();
        switch (effectsEvent.type) {
            case EffectsEventType.SHOW_POSSIBLE_ACTIONS_ANIMATION:
                if (currentState != PossibleActionState.DELAY) {
                    // Jumping to the inactive state first makes the show animation start again
                    // from the beginning each time.
                    ResetAnimation();
                    ShowPossibleActionsAnimation();
                }
                break;

            case EffectsEventType.HIDE_POSSIBLE_ACTIONS_ANIMATION:
                if (currentState != PossibleActionState.INACTIVE) {
                    HidePossibleActionsAnimation();
                }
                break;
            default:
                break;
        }
    }

    private void ResetAnimation()
    {
        animator.Play("PossibleActionInActive");
    }

    private void ShowPossibleActionsAnimation()
    {
        if (!animator.GetBool("ShowPossibleActions")) {
            animator.SetBool("ShowPossibleActions", true);
        }
    }

    private void HidePossibleActionsAnimation()
    {
        if (animator.GetBool("ShowPossibleActions")) {
            animator.SetBool("ShowPossibleActions", false);
        }
    }

    /// <summary>
    /// Any layer-0 state other than PossibleActionActive is reported as INACTIVE.
    /// </summary>
    public PossibleActionState getCurrentState()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName(activeState)) {
            return PossibleActionState.ACTIVE;
        }

        return PossibleActionState.INACTIVE;
    }

}
