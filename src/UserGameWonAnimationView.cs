/*
 * Plays the win animation with DOTween. onAnimateUserGameWonView resets every object to its start
 * state, kills any running sequence and builds a new one. In that sequence the avatar scales up,
 * then both leaves slide and unrotate together, then the rank seal slides in while shrinking from
 * three times its size. When the whole sequence completes, the god ray appears and each particle
 * set starts falling, while Update keeps the ray spinning.
 */
using UnityEngine;
using DG.Tweening;

public class UserGameWonAnimationView : MonoBehaviour
{
    public Transform avatarImageTr, leftLeafTr, rightLeafTr, godRayTr, rankSealTr;
    public UserWinParticleAnimation[] userWinParticleAnimation;

    private Vector3 leftLeafStartPosition = new Vector3(150, -170, 0);
    private Vector3 leftLeafEndPosition = new Vector3(15, -20, 0);
    private Vector3 leftLeafStartEulerAngles = new Vector3(0, 0, 100);

    private Vector3 rightLeafStartPosition = new Vector3(-150, -170, 0);
    private Vector3 rightLeafEndPosition = new Vector3(-15, -20, 0);
    private Vector3 rightLeadStartEulerAngles = new Vector3(0, 0, -100);

    private Vector3 rankSealEndPosition = new Vector3(284, -38, 0);

    private Sequence animSeq;



    public void onAnimateUserGameWonView()
    {
        resetAnimObjects();
        animSeq.Kill();
        animSeq = DOTween.Sequence();
        // Timeline: 1 s for the avatar, then 0.7 s for the leaves, then 0.2 s for the seal, about
        // 1.9 s in total.
        animSeq.Append(avatarImageTr.DOScale(Vector3.one, 1).SetEase(Ease.InOutElastic));
        // SetEase and OnComplete are called on the sequence that Join returns, so they set the
        // whole sequence's ease and completion callback, not only the leaves'. onAnimComplete
        // therefore runs after the seal step as well.
        animSeq.Append(leftLeafTr.DOLocalMove(leftLeafEndPosition, 0.7f)).
            Join(leftLeafTr.DOLocalRotate(Vector3.zero, 0.7f)).
            Join(rightLeafTr.DOLocalMove(rightLeafEndPosition, 0.7f)).
            Join(rightLeafTr.DOLocalRotate(Vector3.zero, 0.7f)).SetEase(Ease.Linear).
            OnComplete(onAnimComplete);
        animSeq.Append(rankSealTr.DOLocalMove(rankSealEndPosition, 0.2f).SetEase(Ease.InOutSine)).
            Join(rankSealTr.DOScale(Vector3.one, 0.2f).SetEase(Ease.InOutSine));
    }

    void resetAnimObjects()
    {
        avatarImageTr.localScale = Vector3.zero;
        leftLeafTr.localPosition = leftLeafStartPosition;
        leftLeafTr.localEulerAngles = leftLeafStartEulerAngles;

        rightLeafTr.localPosition = rightLeafStartPosition;
        rightLeafTr.localEulerAngles = rightLeadStartEulerAngles;

        // The seal starts at three times its size, with Screen.width in pixels used directly as
        // its local x; the tween brings it to scale 1 at rankSealEndPosition.
        rankSealTr.localScale = Vector3.one * 3;
        float ScreenWidth = Screen.width;
        rankSealTr.localPosition = new Vector3(ScreenWidth, -38, 0);

        // Stays hidden until onAnimComplete shows it.
        godRayTr.gameObject.SetActive(false);

        for (int i = 0; i < userWinParticleAnimation.Length; i++)
        {
            userWinParticleAnimation[i].InitPosition();
        }
    }


    void onAnimComplete()
    {
        godRayTr.gameObject.SetActive(true);
        for (int i = 0; i < userWinParticleAnimation.Length; i++)
        {
            userWinParticleAnimation[i].startAnim();
        }
    }



    void Update()
    {
        // Turns the ray clockwise about z at 20 degrees per second, every frame, including while
        // the ray is inactive.
        godRayTr.Rotate(-Vector3.forward * 20 * Time.deltaTime);
    }

}
