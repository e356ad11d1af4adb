/*
 * Shows the achievement-unlock popup. It reads the model from the popup data, loads the medal
 * sprite from a cached file or its URL, and then plays two DOTween stages. In the first, the
 * background slides in, the medal and name scale up and the leaves swing into place. After a
 * one-second pause, the medal shrinks toward a target position and vanishes, and the panel hides
 * and asks for the next reward. onShowAchievementUnlockPanel must run first because it sets the
 * model that later steps read, and both stages share the single seq field, each killing it before
 * building its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AchievementUnlockPanelView : MonoBehaviour
{
    public Transform achievementBGTr;
    public Image achievementImage;
    public Text achivementNameText;
    public Transform leftLeafTr;
    public Transform rightLeafTr;
    public RectTransform achievementImageEndRectTr;
    /// <summary>
    /// Single sequence shared by the intro and exit stages; whichever stage starts kills the one
    /// running before it, so the two never overlap.
    /// </summary>
    Sequence seq;
    private AchievementUnlockModel achievementUnlockModel;

    public void onShowAchievementUnlockPanel(PopUpModel popUpModel)
    {
        // The cast throws InvalidCastException if the popup data is not an AchievementUnlockModel.
        achievementUnlockModel = (AchievementUnlockModel)popUpModel.data;
        gameObject.SetActive(true);
        // Medal and background stay hidden while the sprite loads, so nothing half-built appears
        // during the download.
        achievementImage.transform.localScale = Vector3.zero;
        achievementBGTr.gameObject.SetActive(false);
        RenderUnlockedAchievement();
    }

    public void onHideAchievementUnlockPanel()
    {
		// Asks for the next queued reward before clearing state, so unlock popups chain one after
		// another.
		UserRewardUpdates.instance.TiggerNextRewardIfAny ();
        achievementUnlockModel = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the start pose that the intro sequence animates from: leaves tilted ±70 degrees and 180
    /// units down, background pushed back 300 on z, and medal and name at zero scale.
    /// </summary>
    void InitObjects()
    {
        achievementImage.transform.localScale = Vector3.zero;
        achivementNameText.transform.localScale = Vector3.zero;
        leftLeafTr.localEulerAngles = new Vector3(0, 0, -70.0f);
        leftLeafTr.localPosition = new Vector3(0, -180.0f, 0);
        rightLeafTr.localEulerAngles = new Vector3(0, 0, 70.0f);
        rightLeafTr.localPosition = new Vector3(0, -180.0f, 0);
        achievementBGTr.transform.localPosition = new Vector3(0, 0, -300);
        achievementBGTr.gameObject.SetActive(true);
    }

    void RenderUnlockedAchievement()
    {
        // The image stays hidden until its sprite arrives; without an unlock image URL, the
        // animation never starts and the panel hides at once.
        achievementImage.enabled = false;
        RenderTextView(achivementNameText, achievementUnlockModel.name);
        if(achievementUnlockModel.unlockedSmallImageURL != null)
        {
            string filePath = Application.persistentDataPath;
            // One cache file per achievement uid, e.g. uid 42 gives
            // "<persistentDataPath>/unlockedSmallAchievementMedalImage_42.png".
            filePath = filePath + "/" + "unlockedSmallAchievementMedalImage_" + achievementUnlockModel.uid + ".png";
            // The coroutine runs on this MonoBehaviour, so it stops if the panel is deactivated
            // before the load finishes.
            StartCoroutine(SpriteDownloader.instance.LoadSpriteFromCacheOrDownloadFromURL(achievementUnlockModel.unlockedSmallImageURL, filePath, onUnLockedAchievementMedalLoadComplete));
        }
        else 
        {
            // With no URL, the medal is rendered disabled with no sprite and the panel closes at
            // once.
            RenderImageView(achievementImage, null, true);
            onHideAchievementUnlockPanel();
        }
    }

    /// <summary>
    /// Load callback: the image is enabled and filled before InitObjects resets the poses and the
    /// intro starts.
    /// </summary>
    public void onUnLockedAchievementMedalLoadComplete(Sprite sprite)
    {
        achievementImage.enabled = true;
        RenderImageView(achievementImage, sprite, false);
        InitObjects();
        onAnimateAchievementUnlock();
    }

    /// <summary>
    /// Intro timeline: background slides in from 0 to 0.5s and the medal scales up from 0.5 to
    /// 1.0s. Leaf rotations and moves run with the name scale-up from 1.0 to 1.5s, and then
    /// onAnimComplete fires.
    /// </summary>
    void onAnimateAchievementUnlock()
    {
        GameplayEffectsUpdates.BroadcastPopUpWin();
        seq.Kill();
        seq = DOTween.Sequence();
        seq.Append(achievementBGTr.DOLocalMove(new Vector3(0, 0, 0), .5f)
            .SetEase(Ease.OutElastic)).Append(
            achievementImage.transform.DOScale(new Vector3(1f, 1f, 1f), .5f)
                .SetEase(Ease.InOutElastic)).Append(
            leftLeafTr.DOLocalRotate(new Vector3(0, 0, 0.0f), .5f)).Join(
            rightLeafTr.DOLocalRotate(new Vector3(0, 0, 0.0f), .5f)).Join(
            leftLeafTr.DOLocalMove(new Vector3(75, -10.0f, 0), .5f)).Join(
            rightLeafTr.DOLocalMove(new Vector3(-75, -10.0f, 0), .5f)).SetEase(
            Ease.Linear).Join(achivementNameText.transform.DOScale(new Vector3(1f, 1f, 1f), .5f)
            .SetEase(Ease.InOutElastic)).OnComplete(new TweenCallback(onAnimComplete));
    }

    void onAnimComplete()
    {
        // Invoke finds the method by its string name, so renaming
        // moveAchievementImageToMessageCentre breaks this without a compile error.
        Invoke("moveAchievementImageToMessageCentre", 1.0f);
    }

    /// <summary>
    /// Exit stage: over 1s the medal moves to achievementImageEndRectTr's local position while
    /// shrinking to 0.25 scale, and then it scales to zero over another 1s. That last tween's
    /// OnComplete hides the panel, about 2s in all.
    /// </summary>
    void moveAchievementImageToMessageCentre()
    {
        achievementBGTr.gameObject.SetActive(false);
        seq.Kill();
        seq = DOTween.Sequence();
        Vector3 scaleTo = new Vector3(0.25f, 0.25f, 0.25f);
        seq.Append(achievementImage.transform.DOLocalMove(achievementImageEndRectTr.localPosition, 1f)).Join(
            achievementImage.transform.DOScale(scaleTo, 1f)).Append(
            achievementImage.transform.DOScale(Vector3.zero, 1f)
                    .OnComplete(new TweenCallback(onHideAchievementUnlockPanel))).SetEase(
            Ease.InOutSine);
    }

    /// <summary>
    /// Swallows NullTextLabelException so a missing label does not stop the popup flow.
    /// </summary>
    void RenderTextView(Text text, string message)
    {
        try
        {
            TextView.Render(text, message);
        }
        catch (NullTextLabelException)
        {
        }
    }

    /// <summary>
    /// Same for images: NullImageViewException is swallowed so rendering can continue.
    /// </summary>
    void RenderImageView(Image image, Sprite sprite, bool disable)
    {
        try
        {
            ImageView.Render(image, sprite, null, disable);
        }
        catch (NullImageViewException)
        {
        }
    }
}
