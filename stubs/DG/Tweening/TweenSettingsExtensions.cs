// Stand-in for the DOTween tweening library: settings (SetEase, SetDelay, OnComplete) and building sequences (Append, Join, Insert, callbacks, intervals).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.easeType = ease;
            return t;
        }

        /// <summary>Waits this long before starting. Inside a sequence the delay moves the tween's place in it.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.active && !t.started && t.parent == null) t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }

        /// <summary>Adds the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.active) s.InsertTween(s.duration, t);
            return s;
        }

        /// <summary>Adds the tween at the start of the last one added, so they run together.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null && s.active) s.InsertTween(s.lastInsertTime, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null && s.active) s.InsertTween(atPosition, t);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s != null && s.active) s.InsertCallback(atPosition, callback);
            return s;
        }

        /// <summary>Adds an empty stretch at the start; everything already in the sequence moves later.</summary>
        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            if (s != null && s.active) s.Prepend(interval);
            return s;
        }
    }
}
