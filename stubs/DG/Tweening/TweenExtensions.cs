// Stand-in for the DOTween tweening library: controlling a tween (Play, Kill, IsPlaying). A null or killed tween is ignored.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.isPlaying = true;
            return t;
        }

        /// <summary>Stops the tween where it is; with complete=true it first jumps to the end, firing its callbacks.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) TweenManager.Complete(t);
            t.active = false;
            t.isPlaying = false;
            TweenManager.Remove(t);
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }
    }
}
