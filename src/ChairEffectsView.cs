/*
 * Plays a staggered ripple on the raise circles. Every 0.5 s the circle at the front of the list
 * scales to 1.35 while fading out over 1.5 s, then snaps back to full scale and opacity. Each
 * started circle and its sequence move to the end of their lists, so each call takes the next
 * circle. With three circles, A starts at 0, B at 0.5, C at 1.0, and A again at 1.5 just as its
 * ripple ends.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChairEffectsView : MonoBehaviour
{
    public List<Image> raiseCircles;
    List<Sequence> raiseCirclesSeq = new List<Sequence>();

    Vector3 raiseCircleEndScale = new Vector3(1.35f, 1.35f, 1.35f);
    Vector3 raiseCircleStartScale = Vector3.one;

    void OnEnable()
    {
        // The sequence list is built only on the first enable and reused afterwards.
        createSequenceList();
        AnimateRaiseCircles();
    }

    void OnDisable()
    {
        // Only stops scheduling new ripples; tweens already running finish on their own.
        CancelInvoke("AnimateRaiseCircles");
    }

    void AnimateRaiseCircles()
    {
        raiseCirclesSeq[0].Kill(false);
        raiseCirclesSeq[0] = DOTween.Sequence();

        raiseCirclesSeq[0].Append(raiseCircles[0].transform.DOScale(raiseCircleEndScale, 1.5f))
        .Join(raiseCircles[0].DOFade(0f, 1.5f))
        .Append(raiseCircles[0].transform.DOScale(raiseCircleStartScale,0f))
        .Join(raiseCircles[0].DOFade(1f, 0f))
        .SetEase(Ease.Linear);
        reOrderRaiseCircleList(raiseCircles[0], raiseCirclesSeq[0]);
        Invoke("AnimateRaiseCircles", 0.5f);
    }

    void createSequenceList()
    {
        // Skipping when entries exist keeps repeated enables from growing the list past one
        // sequence per circle.
        if (raiseCirclesSeq.Count <= 0)
        {
            for (int x = 0; x < raiseCircles.Count; x++)
            {
                Sequence s = DOTween.Sequence();
                raiseCirclesSeq.Add(s);
            }
        }
    }

    //For loop DOTween item
    void reOrderRaiseCircleList(Image imageItem, Sequence sequenceItem)
    {
        raiseCircles.Remove(imageItem);
        raiseCircles.Add(imageItem);

        raiseCirclesSeq.Remove(sequenceItem);
        raiseCirclesSeq.Add(sequenceItem);
    }
}
