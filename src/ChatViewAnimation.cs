/*
 * Plays the show and hide tweens of the chat view when EFFECTS pub-sub events ask for them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatViewAnimation : MonoBehaviour
{
    [SerializeField] Image background;
    
    [SerializeField] RectTransform customChatScrollView;
    [SerializeField] RectTransform predefinedChatScrollView;
    public GameObject chatViewPanel;

    float CustomChatPosX;
    float predefinedChatPosY;
    EffectsDelegate effectsDelegate;
    
    void Awake()
    {
        // Offsets are the absolute rect corners measured once; for example, an x of -200 gives
        // 200, which is the shown x, with -200 as the hidden x.
        CustomChatPosX = Mathf.Abs(customChatScrollView.rect.position.x);
        predefinedChatPosY = Mathf.Abs(predefinedChatScrollView.rect.position.y);
    }

    void OnEnable()
    {
        effectsDelegate = new EffectsDelegate(onEffectUpdate);
        // Kept in a field so OnDisable removes the same delegate.
        PubSub.Subscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }

    void OnDisable()
    {
        PubSub.Unsubscribe(PubSubSubscriptionsType.EFFECTS, effectsDelegate);
    }

    public void onEffectUpdate(EffectsEvent effectsEvent)
    {
        switch (effectsEvent.type)
        {
            case EffectsEventType.SHOW_CHAT_VIEW_ANIMATION:
                {
                    onChatShow();
                    break;
                }
            case EffectsEventType.HIDE_CHAT_VIEW_ANIMATION:
                {
                    onChatHide();
                    break;
                }
            default:
                break;
        }
    }



    void onChatShow()
    {
        chatViewPanel.SetActive(true);

        // The background fades to half alpha while both scroll views move in, all over 0.2
        // seconds, since each tween is inserted at time 0.
        Sequence s = DOTween.Sequence();
        s.Append(background.DOFade(0.5f, 0.2f))
            .Insert(0.0f, customChatScrollView.DOLocalMoveX(CustomChatPosX, 0.2f))
            .Insert(0.0f, predefinedChatScrollView.DOLocalMoveY(predefinedChatPosY, 0.2f))
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
            });

        
    }

    void onChatHide()
    {
        // Mirrors onChatShow with negated offsets and a full fade-out.
        Sequence s = DOTween.Sequence();
        s.Append(background.DOFade(0f, 0.2f))
            .Insert(0.0f, customChatScrollView.DOLocalMoveX(-CustomChatPosX, 0.2f))
            .Insert(0.0f, predefinedChatScrollView.DOLocalMoveY(-predefinedChatPosY, 0.2f))
            .SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                // Deactivating only after the tween lets the hide animation play.
                chatViewPanel.SetActive(false);
            });
    }
}
