using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rate-us message of the lobby's rotating messages: its stars pop in one after another when
/// the message slides in, and a tap opens the rate-us popup.
/// </summary>
public class HomeRateUsView : MonoBehaviour
{
    public Button rateUsButton;
    public Transform[] starTransforms;

    private Sequence seq;

    void OnEnable()
    {
        rateUsButton.onClick.RemoveAllListeners();
        rateUsButton.onClick.AddListener(onRateUsClicked);
    }

    /// <summary>
    /// Hides the stars, ready for the next time the message slides in.
    /// </summary>
    public void Init()
    {
        seq.Kill();
        foreach (Transform starTransform in starTransforms)
        {
            starTransform.localScale = Vector3.zero;
        }
    }

    public void StartAnim()
    {
        Init();
        seq = DOTween.Sequence();
        foreach (Transform starTransform in starTransforms)
        {
            seq.Append(starTransform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutElastic));
        }
    }

    private void onRateUsClicked()
    {
        EffectsUpdates.BroadcastButtonClickSound();
        PopUpUpdates.BroadcastShowRateUsView();
    }
}
