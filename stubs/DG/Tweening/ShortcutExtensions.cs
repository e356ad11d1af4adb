// Stand-in for the DOTween tweening library: the Transform shortcuts (DOMove, DOLocalMove[X/Y/Z], DOLocalRotate, DORotate, DOScale).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.position, v => target.position = v, endValue, duration,
                (a, b, t) => Lerp.Vector3(a, b, t, snapping));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
                (a, b, t) => Lerp.Vector3(a, b, t, snapping));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(x, p.y, p.z);
            }, endValue, duration, (a, b, t) => Lerp.Float(a, b, t, snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue, duration, (a, b, t) => Lerp.Float(a, b, t, snapping));
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.To(target, () => target.localPosition.z, z =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, p.y, z);
            }, endValue, duration, (a, b, t) => Lerp.Float(a, b, t, snapping));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.To(target, () => target.localScale, v => target.localScale = v, endValue, duration,
                (a, b, t) => Lerp.Vector3(a, b, t, false));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Tweens Euler angles. Fast mode takes the shorter way round on each axis, as DOTween does.</summary>
        static Tweener Rotate(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 start = new Vector3(0, 0, 0);
            Vector3 end = endValue;
            return new Tweener(target, duration, () =>
            {
                start = getter();
                if (mode == RotateMode.Fast)
                {
                    end = new Vector3(start.x + ShortestDelta(start.x, endValue.x), start.y + ShortestDelta(start.y, endValue.y),
                        start.z + ShortestDelta(start.z, endValue.z));
                }
            }, e => setter(Lerp.Vector3(start, end, e, false)));
        }

        static float ShortestDelta(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }
    }
}
