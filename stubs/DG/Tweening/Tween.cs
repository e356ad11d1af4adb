// Stand-in for the DOTween tweening library: Tween, Tweener and Sequence, driven once a frame by the engine loop.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>A tween or a sequence. It plays from creation; a sequence drives the tweens put in it.</summary>
    public abstract class Tween
    {
        internal float delay;
        internal float duration;
        internal Ease easeType;
        internal TweenCallback onComplete;
        internal bool active = true;      // false once killed
        internal bool isPlaying = true;   // autoplay, as DOTween does by default
        internal bool started;            // start values taken
        internal bool completed;
        internal float elapsed;           // time since creation, delay included (standalone tweens)
        internal Sequence parent;

        /// <summary>Brings the tween to a position (0..duration) on its own timeline. False when it can't run
        /// (its target is destroyed, or it is an empty sequence).</summary>
        internal abstract bool Goto(float position);

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }
    }

    /// <summary>Moves one value of one target from its value at start to an end value.</summary>
    public class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly Action takeStartValue;
        readonly Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Action takeStartValue, Action<float> apply)
        {
            this.target = target;
            this.duration = duration < 0 ? 0 : duration;
            this.takeStartValue = takeStartValue;
            this.apply = apply;
            easeType = Ease.OutQuad; // DOTween's default ease for tweens
            TweenManager.Add(this);
        }

        bool TargetGone { get { return !ReferenceEquals(target, null) && target == null; } }

        internal override bool Goto(float position)
        {
            if (TargetGone) return false;
            if (!started)
            {
                started = true;
                takeStartValue();
            }
            float fraction = duration <= 0 ? 1f : Math.Max(0f, Math.Min(1f, position / duration));
            apply(EaseFunctions.Evaluate(easeType, fraction));
            if (fraction >= 1f && !completed)
            {
                completed = true;
                Fire(onComplete);
            }
            return true;
        }

        internal static Tweener To<T>(UnityEngine.Object target, Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp)
        {
            T start = default(T);
            return new Tweener(target, duration, () => start = getter(), e => setter(lerp(start, endValue, e)));
        }
    }

    /// <summary>A timeline of tweens and callbacks. Its ease (Linear by default) bends the whole timeline.</summary>
    public sealed class Sequence : Tween
    {
        internal class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        internal readonly List<Item> items = new List<Item>();
        internal float lastInsertTime;

        internal Sequence()
        {
            easeType = Ease.Linear;
            TweenManager.Add(this);
        }

        /// <summary>Keeps items ordered by start time, in insertion order among equals.</summary>
        void AddItem(Item item)
        {
            int i = items.Count;
            while (i > 0 && items[i - 1].at > item.at) i--;
            items.Insert(i, item);
        }

        internal void InsertTween(float at, Tween t)
        {
            if (t == null || t.parent != null || ReferenceEquals(t, this)) return;
            at += t.delay;
            t.delay = 0;
            t.parent = this;
            TweenManager.Remove(t);
            lastInsertTime = at;
            AddItem(new Item { at = at, tween = t });
            if (at + t.duration > duration) duration = at + t.duration;
        }

        internal void InsertCallback(float at, TweenCallback callback)
        {
            AddItem(new Item { at = at, callback = callback });
            if (at > duration) duration = at;
        }

        internal void Prepend(float interval)
        {
            foreach (Item item in items) item.at += interval;
            duration += interval;
            lastInsertTime = 0;
        }

        internal override bool Goto(float position)
        {
            if (!started)
            {
                started = true;
                if (items.Count == 0 && onComplete == null) return false;
            }
            bool atEnd = position >= duration;
            float pos = atEnd ? duration
                : duration <= 0 ? 0 : duration * EaseFunctions.Evaluate(easeType, Math.Max(0f, position / duration));
            foreach (Item item in items.ToArray())
            {
                if (!active) return true; // killed by a callback
                if (item.callback != null)
                {
                    if (!item.fired && pos >= item.at)
                    {
                        item.fired = true;
                        Fire(item.callback);
                    }
                    continue;
                }
                Tween t = item.tween;
                if (!t.active) continue;
                bool ok;
                if (pos < item.at)
                {
                    // An ease that swings back (bounce, elastic) can bring a started tween back to its start.
                    if (!t.started) continue;
                    ok = t.Goto(0);
                }
                else ok = t.Goto(Math.Min(pos - item.at, t.duration));
                if (!ok)
                {
                    // The tween's target is gone: drop it and keep the rest of the sequence, as DOTween does.
                    t.active = false;
                    items.Remove(item);
                }
            }
            if (atEnd && active && !completed)
            {
                completed = true;
                Fire(onComplete);
            }
            return true;
        }
    }

    /// <summary>Advances the playing tweens that are not inside a sequence, once a frame.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                UnityEngine.EngineLoop.onFrame += Update;
            }
            running.Add(t);
        }

        internal static void Remove(Tween t) { running.Remove(t); }

        static void Update()
        {
            float dt = UnityEngine.Time.deltaTime;
            foreach (Tween t in running.ToArray())
            {
                if (!t.active || t.parent != null)
                {
                    running.Remove(t);
                    continue;
                }
                if (!t.isPlaying) continue;
                Step(t, dt);
            }
        }

        internal static void Step(Tween t, float dt)
        {
            t.elapsed += dt;
            if (t.elapsed < t.delay) return;
            float position = Math.Min(t.elapsed - t.delay, t.duration);
            bool ok;
            try { ok = t.Goto(position); }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                ok = false;
            }
            if (!ok || t.completed)
            {
                // Done, or its target is gone: killed like DOTween's autoKill / safe mode.
                t.active = false;
                t.isPlaying = false;
                running.Remove(t);
            }
        }

        /// <summary>Kill(true): jumps to the end, firing what is still due, then stops.</summary>
        internal static void Complete(Tween t)
        {
            if (t.completed) return;
            try { t.Goto(t.duration); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }
    }
}
