/*
 * Animates gifts sent to the chair this component sits on, one gift at a time. TableView's gift
 * event reaches onGiftMessageRecieved, which queues only messages whose reordered target chair
 * equals chairIndexController.chairIndex. Update takes one message when canRenderGift is true and
 * clears the flag, and getCurrentGiftFromQueue starts the sprite download and the fly-in sequence.
 * When the fly-in finishes, a looping pulse runs and ResetGift is scheduled four seconds later; it
 * kills the tween, hides the image and sets canRenderGift again so the next queued gift can start.
 * The seq field holds whichever tween is current.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameUpdates;
using UnityEngine;
using UnityEngine.UI;

public class ChairGiftRecievedView : MonoBehaviour
{
    public Image giftItemImage;
    public ChairIndexController chairIndexController;

    /// <summary>
    /// GetComponent runs on every access of this property.
    /// </summary>
    RectTransform giftImageRectTr =>
        giftItemImage.GetComponent<RectTransform>();

    Queue<GiftRecievedMessage> giftMessageQueue = new Queue<GiftRecievedMessage>();
    int fromChairIndex;
    int toChairIndex;

    /// <summary>
    /// False while a gift is in flight; only ResetGift sets it back to true, so queued gifts wait
    /// until then.
    /// </summary>
    bool canRenderGift = true;

    /// <summary>
    /// The gift flies to this object's own position and rotation, read when the sequence is built.
    /// </summary>
    Vector3 giftEndPosition =>
        GetComponent<RectTransform>().position;
    Vector3 giftEndRotation =>
        GetComponent<RectTransform>().eulerAngles;

    Sequence seq;

    void OnEnable()
    {
        TableView.onGiftMessageRecieved += onGiftMessageRecieved;
    }

    void OnDisable()
    {
        TableView.onGiftMessageRecieved -= onGiftMessageRecieved;
    }

    void Update()
    {
        if (giftMessageQueue != null && giftMessageQueue.Count > 0 && canRenderGift)
        {
            // The image is hidden before the next gift so the previous sprite is not shown while
            // the new one downloads.
            giftItemImage.enabled = false;
            GiftRecievedMessage giftMessage = giftMessageQueue.Dequeue();
            canRenderGift = false;
            getCurrentGiftFromQueue(giftMessage);
        }
    }

    void onGiftMessageRecieved(GiftRecievedMessage giftRecievedMessage)
    {
        // This local shadows the field and is computed only for its HasValue check.
        int? fromChairIndex = ChairReorder.reorderChairIndex(
                giftRecievedMessage.myChairIndex,
                giftRecievedMessage.fromChairIndex,
                giftRecievedMessage.totalChairs);

        int? giftChairIndex = ChairReorder.reorderChairIndex(
            giftRecievedMessage.myChairIndex,
            giftRecievedMessage.giftChairIndex,
            giftRecievedMessage.totalChairs);

        // Example: myChairIndex 2, giftChairIndex 4 and 6 chairs reorder to 2, so only the view
        // whose chairIndex is 2 queues it.
        if (fromChairIndex.HasValue && giftChairIndex.HasValue && giftChairIndex.Value == chairIndexController.chairIndex)
        {
            giftMessageQueue.Enqueue(giftRecievedMessage);
        }
    }

    void getCurrentGiftFromQueue(GiftRecievedMessage giftMessage)
    {
        // Both reorders repeat the check made at enqueue time, which only let through messages
        // where both results had a value.
        fromChairIndex = ChairReorder.reorderChairIndex(
            giftMessage.myChairIndex,
            giftMessage.fromChairIndex,
            giftMessage.totalChairs).Value;

        toChairIndex = ChairReorder.reorderChairIndex(
            giftMessage.myChairIndex,
            giftMessage.giftChairIndex,
            giftMessage.totalChairs).Value;

        // A gift with no URL never starts an animation, so it is reset at once and the queue moves on.
        if (!string.IsNullOrEmpty(giftMessage.giftURL))
        {
            // The download and the animation run at the same time; the image stays hidden until
            // onLoadComplete enables it, which may be mid-flight or after landing.
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromURL(giftMessage.giftURL, onLoadComplete));
            sendGiftWithAnimation();
        }
        else
        {
            ResetGift();
        }
    }
    void onLoadComplete(Sprite sprite)
    {
        giftItemImage.enabled = true;
        RendeImageView(giftItemImage, sprite);
    }

    void sendGiftWithAnimation()
    {
        // If the sender's chair has no rect transform, every queued gift is dropped, not just this
        // one.
        RectTransform fromRectTr = ChairsRectTransformView.instance.getOtherChairGiftRectTrWrtChairIndex(fromChairIndex);
        if (fromRectTr != null)
        {
            giftImageRectTr.position = fromRectTr.position;
            giftImageRectTr.localScale = Vector3.zero;
            giftImageRectTr.eulerAngles = Vector3.zero;

            seq.Kill();
            seq = DOTween.Sequence();

            // Timeline: 1s elastic grow to 1.5x, then a 1s step in which the move, the shrink back
            // to 1x and the rotation run together, 2s in all.
            seq.Append(giftImageRectTr.DOScale(Vector3.one * 1.5f, 1f).SetEase(Ease.InOutElastic)).
                Append(giftImageRectTr.DOMove(giftEndPosition, 1f)).
                Join(giftImageRectTr.DOScale(Vector3.one, 1f)).
                Join(giftImageRectTr.DORotate(giftEndRotation, 1f, RotateMode.Fast)).
                SetEase(Ease.Linear).OnComplete(onSendGiftAnimationComplete);
        }
        else
        {
            giftMessageQueue.Clear();
            ResetGift();
        }
    }

    void onSendGiftAnimationComplete()
    {
        // The pulse loops until ResetGift runs 4 seconds later and kills seq.
        Invoke("ResetGift", 4);
        settleGiftWithAnimation();
    }
    void settleGiftWithAnimation()
    {
        seq.Kill();
        seq = DOTween.Sequence();
        // Each pulse lasts 1s (to 1.1x, then to 0.8x), and OnComplete starts a new one, so it
        // repeats until killed.
        seq.Append(giftImageRectTr.DOScale(Vector3.one * 1.1f, 0.5f))
            .Append(giftImageRectTr.DOScale(Vector3.one * 0.8f, 0.5f))
            .SetEase(Ease.InOutSine).OnComplete(settleGiftWithAnimation);

    }

    void ResetGift()
    {
        seq.Kill();
        giftItemImage.enabled = false;
        canRenderGift = true;
        // Cancels a pending timed reset, so that one scheduled for an earlier gift cannot cut the
        // next gift short.
        CancelInvoke("ResetGift");
    }

    void RendeImageView(Image image, Sprite sprite)
    {
        try
        {
            ImageView.Render(image, sprite);
        }
        catch (NullImageViewException e) { }
    }
}
