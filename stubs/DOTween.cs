// Stand-in for the DOTween plug-in (namespace DG.Tweening): moves, fades, shakes and sequences that
// play in scaled game time, advanced by the frame loop in Engine.cs. Only Ease.Linear is used.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal TweenCallback onComplete;
        internal bool killed;
        internal int bornFrame = Engine.frame;

        /// <summary>Moves this tween on by dt seconds; returns true once it has ended.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            Play(elapsed);
            if (elapsed < duration - 1e-5f) return false;
            onComplete?.Invoke();
            return true;
        }

        internal abstract void Play(float time);
    }

    public class Tweener : Tween
    {
        readonly Action begin;
        readonly Action<float> set;
        bool begun, done;

        internal Tweener(object target, float duration, Action begin, Action<float> set)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.set = set;
            DOTween.running.Add(this);
        }

        internal override void Play(float time)
        {
            if (done) return;
            if (!begun) { begun = true; begin(); }
            float t = duration <= 0 ? 1 : time / duration;
            if (t >= 1 - 1e-5f) { t = 1; done = true; }
            set(t);
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float start, Tweener tween)> legs = new List<(float, Tweener)>();
        readonly List<(float time, TweenCallback callback)> callbacks = new List<(float, TweenCallback)>();

        internal Sequence() { DOTween.running.Add(this); }

        /// <summary>Puts the tween after all that is already in the sequence.</summary>
        public Sequence Append(Tween tween)
        {
            DOTween.running.Remove(tween);
            legs.Add((duration, (Tweener)tween));
            duration += tween.duration;
            return this;
        }

        /// <summary>Fires at time seconds from the start; a time past the end lengthens the sequence.</summary>
        public Sequence InsertCallback(float time, TweenCallback callback)
        {
            callbacks.Add((time, callback));
            duration = Math.Max(duration, time);
            return this;
        }

        /// <summary>Delays everything already in the sequence by interval.</summary>
        public Sequence PrependInterval(float interval)
        {
            for (int i = 0; i < legs.Count; i++) legs[i] = (legs[i].start + interval, legs[i].tween);
            for (int i = 0; i < callbacks.Count; i++) callbacks[i] = (callbacks[i].time + interval, callbacks[i].callback);
            duration += interval;
            return this;
        }

        readonly HashSet<int> fired = new HashSet<int>();

        internal override void Play(float time)
        {
            // Callbacks fire in time order; the legs are brought up to each callback's time first, so a
            // leg that ends with a callback is finished before the callback runs.
            foreach (int i in Enumerable.Range(0, callbacks.Count).Where(i => !fired.Contains(i) && callbacks[i].time <= time + 1e-5f).OrderBy(i => callbacks[i].time).ToList())
            {
                PlayLegs(callbacks[i].time);
                fired.Add(i);
                if (killed) return;
                callbacks[i].callback();
            }
            PlayLegs(time);
        }

        void PlayLegs(float time)
        {
            foreach (var leg in legs)
                if (time >= leg.start - 1e-5f && !killed) leg.tween.Play(time - leg.start);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        public static Tweener ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(null, duration, () => from = getter().a, t =>
            {
                Color c = getter();
                c.a = from + (endValue - from) * t;
                setter(c);
            });
        }

        /// <summary>Advances every playing tween by the frame's scaled time (called by the frame loop).</summary>
        internal static void Update(float dt)
        {
            foreach (Tween tween in running.ToList())
            {
                if (tween.killed || tween.bornFrame == Engine.frame) continue;
                bool ended;
                try { ended = tween.Advance(dt); }
                catch (Exception e) { Engine.Report(e); ended = true; }
                if (ended) { tween.killed = true; running.Remove(tween); }
            }
        }

        internal static void KillAll()
        {
            foreach (Tween tween in running) tween.killed = true;
            running.Clear();
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>A straight move from where the transform is when the tween starts, ending exactly on end.</summary>
        public static Tweener DOMove(this Transform transform, Vector3 end, float duration, bool snapping = false)
        {
            Vector3 from = default;
            return new Tweener(transform, duration, () => from = transform.position,
                t => transform.position = t >= 1 ? end : Vector3.Lerp(from, end, t));
        }

        /// <summary>Shakes localScale with a fading swing and ends back where it started.</summary>
        public static Tweener DOShakeScale(this Transform transform, float duration, float strength, int vibrato, float randomness)
        {
            Vector3 from = default;
            return new Tweener(transform, duration, () => from = transform.localScale, t =>
            {
                float swing = strength * (1 - t) * (float)Math.Sin(t * vibrato * 2 * Math.PI);
                transform.localScale = t >= 1 ? from : from + new Vector3(swing, swing, 0);
            });
        }

        /// <summary>Stops the tweens aimed at this component.</summary>
        public static int DOKill(this Component target)
        {
            var aimed = DOTween.running.Where(t => t.target == target).ToList();
            foreach (Tween tween in aimed) { tween.killed = true; DOTween.running.Remove(tween); }
            return aimed.Count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween => tween;

        public static T SetAutoKill<T>(this T tween, bool autoKillOnCompletion) where T : Tween => tween;

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
