/*
 * Rotates a set of message panels. After a delay, the current panel slides up out of view while a
 * randomly picked next panel slides in from below, and the cycle repeats five seconds after each
 * move. A panel that has entered is taken off an availability list. When the list is empty it is
 * refilled, minus the panel on screen. A panel named RateUsView gets a StartAnim call when it
 * enters and an Init call when it leaves.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DynamicMessageView : MonoBehaviour
{
    public RectTransform[] dynamicMessagesRectTransformList;

    private RectTransform currentItem, nextItem;
    private Sequence seq;

    List<RectTransform> availabledynamicMessageRectTransform = new List<RectTransform>();

    private Vector3 currentItemEndPosition = new Vector3(0, 110f, 0);
    private Vector3 nextItemEndPosition = Vector3.zero;
    private Vector3 startPosition = new Vector3(0f, -110f, 0);

    private float animTime = 1f;

	public void Enable() {
		Invoke("Init", 5f);
	}

    void Init()
    {
        assignMessagesToList();
        currentItem = availabledynamicMessageRectTransform[0];
        availabledynamicMessageRectTransform.Remove(currentItem);
        // With int arguments, Random.Range excludes the maximum. With 3 entries only index 0 or 1
        // can be picked, and with 1 entry Range(0, 0) returns 0.
        nextItem = availabledynamicMessageRectTransform[Random.Range(0, availabledynamicMessageRectTransform.Count - 1)];
        animateDynamicMessages();
    }

    void assignMessagesToList()
    {
        foreach (RectTransform rectTransform in dynamicMessagesRectTransformList)
        {
            availabledynamicMessageRectTransform.Add(rectTransform);
        }
    }

    void getRandomMessageAndStartAnimate()
    {
        if (availabledynamicMessageRectTransform.Count == 0)
        {
            assignMessagesToList();
            availabledynamicMessageRectTransform.Remove(currentItem);
        }

        nextItem = availabledynamicMessageRectTransform[Random.Range(0, availabledynamicMessageRectTransform.Count - 1)];
        animateDynamicMessages();
    }

    void animateDynamicMessages()
    {
        // Killing without completing freezes any running sequence where it is before the new one
        // starts.
        seq.Kill(false);
        seq = DOTween.Sequence();
        seq.Append(currentItem.DOLocalMove(currentItemEndPosition, animTime)).Join(nextItem.DOLocalMove(nextItemEndPosition, animTime))
            .SetEase(Ease.InOutSine)
            .OnComplete(onAnimComplete);
    }

    void onAnimComplete()
    {
        if(nextItem.name == "RateUsView"){
			nextItem.GetComponent<HomeRateUsView>().StartAnim();
        }else if(currentItem.name == "RateUsView"){
			currentItem.GetComponent<HomeRateUsView>().Init();
        }
        // The outgoing panel goes back below the view so it can slide in again in a later round.
        currentItem.localPosition = startPosition;
        this.currentItem = this.nextItem;
        availabledynamicMessageRectTransform.Remove(nextItem);
        Invoke("getRandomMessageAndStartAnimate", 5f);
    }
}
