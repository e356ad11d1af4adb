// Stand-in for the DOTween tweening library's UI module: DOAnchorPos, DOFade (CanvasGroup, Image), DOColor, DOFillAmount, DOValue.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
                (a, b, t) => Lerp.Vector2(a, b, t, snapping));
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.To(target, () => target.alpha, v => target.alpha = v, endValue, duration,
                (a, b, t) => Lerp.Float(a, b, t, false));
        }

        /// <summary>Tweens the alpha only; the colour's other channels stay as they are at each step.</summary>
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Tweener.To(target, () => target.color.a, v =>
            {
                Color c = target.color;
                target.color = new Color(c.r, c.g, c.b, v);
            }, endValue, duration, (a, b, t) => Lerp.Float(a, b, t, false));
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return Tweener.To(target, () => target.color, v => target.color = v, endValue, duration, Lerp.Color);
        }

        /// <summary>The end value is clamped to 0..1, as in DOTween.</summary>
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            if (endValue > 1) endValue = 1;
            else if (endValue < 0) endValue = 0;
            return Tweener.To(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration,
                (a, b, t) => Lerp.Float(a, b, t, false));
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.value, v => target.value = v, endValue, duration,
                (a, b, t) => Lerp.Float(a, b, t, snapping));
        }
    }
}
