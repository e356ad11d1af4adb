/*
 * Plays a winner highlight each time the object is enabled. The main player gets the outline
 * filled and then the winner text popped in, and other players get only the text pop. When the
 * text finishes, the glow appears and spins in Update. Disabling resets everything and kills the
 * sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChairWinnerAnimatorController : MonoBehaviour
{
    public enum PlayerType
    {
        Main_Player = 0,
        Other_Player = 1
    }

    public PlayerType playerType;
    public Image outlineObject;
    public Transform winnerTextObject;
    public Image glowObject;

    Sequence seq;
    private bool isGlowRotate;

    void OnEnable()
    {
        enableWinnerAnimation();
    }

    void OnDisable()
    {
        disableWinnerAnimation();
    }

    void Update()
    {
        if (isGlowRotate)
        {
            // Spins 10 degrees per second about z, scaled by frame time so the speed does not
            // depend on frame rate.
            glowObject.transform.Rotate(Vector3.forward * 10 * Time.deltaTime);
        }
    }

    public void enableWinnerAnimation()
    {
        resetValues();
        seq.Kill();
        seq = DOTween.Sequence();
        switch (playerType)
        {
            case PlayerType.Main_Player:
                // Outline fill takes 0.5s and the text pop another 0.5s, so the glow starts after
                // about 1s.
                seq.Append(outlineObject.DOFillAmount(1f, 0.5f).SetEase(Ease.InOutSine)).Append(winnerTextObject.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutElastic).OnComplete(new TweenCallback(onCompleteAnimation)));
                break;

            case PlayerType.Other_Player:
                seq.Append(winnerTextObject.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutElastic).OnComplete(new TweenCallback(onCompleteAnimation)));
                break;
        }

        seq.Play();
    }

    void onCompleteAnimation()
    {
        glowObject.gameObject.SetActive(true);
        isGlowRotate = true;
    }

    void resetValues()
    {
        // The outline is optional and is only reset when assigned, since the other-player path
        // never uses it.
        if (outlineObject != null)
        {
            outlineObject.fillAmount = 0.0f;
        }
        isGlowRotate = false;
        glowObject.gameObject.SetActive(false);
        winnerTextObject.localScale = Vector3.zero;
    }

    public void disableWinnerAnimation()
    {
        resetValues();
        seq.Kill();
    }
}
