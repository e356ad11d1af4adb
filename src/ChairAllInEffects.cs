/*
 * Turns the all-in effects on when lastAction is "all_in" and off for anything else. While they
 * are on, the dot image fades in and out in a self-restarting sequence and rotates slowly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChairAllInEffects : MonoBehaviour {

    public Image dotParticlesImage;
    Sequence dotParticlesSeq;

    public GameObject chairEffectsObject;
    public GameObject sparkleObject;

    public void render(string lastAction)
    {
        if(lastAction == "all_in")
        {
            gameObject.SetActive(true);
            chairEffectsObject.SetActive(true);
            sparkleObject.SetActive(true);
            AnimateDotParticles();
        }
        else
        {
            gameObject.SetActive(false);
            chairEffectsObject.SetActive(false);
            sparkleObject.SetActive(false);
            dotParticlesSeq.Kill(false);
        }
    }

    void AnimateDotParticles()
    {
        dotParticlesSeq.Kill(false);
        dotParticlesSeq = DOTween.Sequence();

        // A 1 s fade in and a 1 s fade out; OnComplete re-enters this method, so the 2 s cycle
        // repeats until render kills the sequence.
        dotParticlesSeq.Append(dotParticlesImage.DOFade(1f, 1f))
        .Append(dotParticlesImage.DOFade(0f,1f))
        .SetEase(Ease.InOutSine)
        .OnComplete(AnimateDotParticles);
    }
    void Update()
    {
        if(gameObject.activeInHierarchy)
        {
            // Rotates 15 degrees per second about z, clockwise, scaled by deltaTime so the speed
            // doesn't depend on frame rate.
            dotParticlesImage.transform.Rotate(-Vector3.forward * 15 * Time.deltaTime);
        }
    }
}
