/*
 * Plays the "ExitPressed" or "ExitCancelled" state on the Animator, which is fetched with
 * GetComponent on every access.
 */
using UnityEngine;

public class ExitToLobbyAnimatorController : MonoBehaviour
{
    Animator animator
    {
        get { return GetComponent<Animator>(); }
    }

    public void onExitPressedAnimation()
    {
        animator.Play("ExitPressed");
    }

    public void onExitCancelledAnimation()
    {
        animator.Play("ExitCancelled");
    }
}
