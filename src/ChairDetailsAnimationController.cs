/*
 * Plays scale tweens on a given chair-details object. Joining pops it from zero to 1.2 and settles
 * at 1 over 0.8 s. Leaving shrinks it to 0.1 over 1.5 s, then hides it and restores scale 1 so a
 * later join starts from a normal state. Each call builds its own sequence and nothing kills
 * earlier ones, so overlapping calls on one object run together.
 */
using UnityEngine;
using DG.Tweening;

public class ChairDetailsAnimationController : MonoBehaviour
{
    public void showChairJoinAnimation(GameObject chairDetailsObject)
    {
        Sequence joinSeq = DOTween.Sequence();
        // The scale is zeroed before activation so the object never appears at full size for a
        // frame.
        chairDetailsObject.transform.localScale = Vector3.zero;
        chairDetailsObject.SetActive(true);

        joinSeq.Append(chairDetailsObject.transform.DOScale(1.2f, 0.5f))
        .Append(chairDetailsObject.transform.DOScale(1f, 0.3f))
        .SetEase(Ease.InOutSine)
        .Play();  
    }

    public void showChairLeaveAnimation(GameObject chairDetailsObject)
    {
        Sequence leaveSeq = DOTween.Sequence();
        chairDetailsObject.SetActive(true);

        leaveSeq.Append(chairDetailsObject.transform.DOScale(0.1f, 1.5f))
        .SetEase(Ease.InOutSine)
        .OnComplete(()=> {
            onLeaveComplete(chairDetailsObject);
        }
        )
        .Play();
    }

    void onLeaveComplete(GameObject chairDetailsObject)
    {
        chairDetailsObject.SetActive(false);
        chairDetailsObject.transform.localScale = Vector3.one;
    }
}
