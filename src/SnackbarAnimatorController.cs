/*
 * Shows or hides a snackbar by setting the IsSnackbarEnabled animator bool. The Animator is looked
 * up again on every access.
 */
using UnityEngine;

public class SnackbarAnimatorController : MonoBehaviour
{
  Animator animator
  {
    get
    {
      return GetComponent<Animator>();
    }
  }

  public void enableSnackbar()
  {
    animator.SetBool("IsSnackbarEnabled", true);
  }

  public void disableSnackbar()
  {
    animator.SetBool("IsSnackbarEnabled", false);
  }
}
