// Stand-in for the DOTween tweening library: the Ease and RotateMode enums and the easing curves (Penner's equations, DOTween's defaults).
using System;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's Ease also has Quart, Quint, Expo, Circ, Back and Flash eases, among others. This
    /// stub leaves them out, so the members after InOutCubic don't keep DOTween's numeric values.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InElastic,
        OutElastic,
        InOutElastic,
        InBounce,
        OutBounce,
        InOutBounce
    }

    /// <summary>
    /// DOTween's RotateMode also has FastBeyond360, WorldAxisAdd and LocalAxisAdd, but this stub
    /// has Fast only.
    /// </summary>
    public enum RotateMode
    {
        /// <summary>Takes the shortest way round on each axis.</summary>
        Fast
    }

    internal static class EaseFunctions
    {
        const float Amplitude = 1.70158f; // DOTween's default overshootOrAmplitude
        const double TwoPi = Math.PI * 2;

        /// <summary>Eased value of a time fraction t (0..1): 0 at 0, 1 at 1.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return (float)(1 - Math.Cos(t * Math.PI / 2));
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic:
                {
                    float u = t - 1;
                    return u * u * u + 1;
                }
                case Ease.InOutCubic:
                {
                    if (t < 0.5f) return 4 * t * t * t;
                    float u = 2 * t - 2;
                    return 0.5f * u * u * u + 1;
                }
                case Ease.InElastic: return InElastic(t);
                case Ease.OutElastic: return OutElastic(t);
                case Ease.InOutElastic: return InOutElastic(t);
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) * 0.5f : OutBounce(2 * t - 1) * 0.5f + 0.5f;
                default: return t;
            }
        }

        static double ElasticShift(double period)
        {
            return period / TwoPi * Math.Asin(1 / Amplitude);
        }

        static float InElastic(float t)
        {
            const double period = 0.3;
            double s = ElasticShift(period);
            double u = t - 1;
            return (float)-(Amplitude * Math.Pow(2, 10 * u) * Math.Sin((u - s) * TwoPi / period));
        }

        static float OutElastic(float t)
        {
            const double period = 0.3;
            double s = ElasticShift(period);
            return (float)(Amplitude * Math.Pow(2, -10 * t) * Math.Sin((t - s) * TwoPi / period) + 1);
        }

        static float InOutElastic(float t)
        {
            const double period = 0.45; // 0.3 * 1.5
            double s = ElasticShift(period);
            double u = t * 2 - 1;
            if (u < 0) return (float)(-0.5 * (Amplitude * Math.Pow(2, 10 * u) * Math.Sin((u - s) * TwoPi / period)));
            return (float)(Amplitude * Math.Pow(2, -10 * u) * Math.Sin((u - s) * TwoPi / period) * 0.5 + 1);
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
