// Small working replacement for DOTween (DG.Tweening): the tweens the scripts start, run on the
// stand-in engine's simulated clock.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only three eases are defined here, where DOTween has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutSine,
        InOutQuad,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public delegate void TweenCallback();

    /// <summary>
    /// Moves a value from where its target stands when the delay ends to the end value. The
    /// setter takes that start value and gives what to do at each point from 0 to 1 of the way.
    /// </summary>
    public class Tween
    {
        internal readonly UnityEngine.Object target;
        private readonly Func<Action<float>> setup;
        private readonly float duration;
        private readonly double createdAt = UnityEngine.Host.Now;
        private Action<float> apply;
        private double startedAt;
        private float delay;
        private int loops = 1;
        private LoopType loopType;
        /// <summary>
        /// With no SetEase a tween here runs linearly, the enum's first value, while DOTween's
        /// default ease is OutQuad.
        /// </summary>
        private Ease ease;
        private TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
            DOTween.tweens.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// -1 loops forever; Yoyo goes back on every other loop.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Returns false once the tween is over or its target is destroyed.
        /// </summary>
        internal bool Update(double now)
        {
            if (target == null)
                return false;
            if (apply == null)
            {
                if (now < createdAt + delay)
                    return true;
                startedAt = createdAt + delay;
                apply = setup();
            }
            double elapsed = (now - startedAt) / duration;
            int loop = (int)Math.Floor(elapsed);
            bool done = loops >= 0 && loop >= loops;
            if (done)
                loop = loops - 1;
            float position = done ? 1 : (float)(elapsed - loop);
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                position = 1 - position;
            apply(Eased(position));
            if (done)
                onComplete?.Invoke();
            return !done;
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - (-2 * t + 2) * (-2 * t + 2) / 2;
                default:
                    return t;
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.Update(UnityEngine.Host.Now))
                    tweens.Remove(tween);
            }
        }

        internal static void Clear()
        {
            tweens.Clear();
        }

        internal static float Lerp(float from, float to, float t)
        {
            return t >= 1 ? to : from + (to - from) * t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Ends the tweens of this target where they stand and says how many there were.
        /// </summary>
        public static int DOKill(this Component target)
        {
            return DOTween.tweens.RemoveAll(tween => tween.target == target);
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            return new Tween(target, duration, () =>
            {
                float from = target.color.a;
                return t =>
                {
                    Color colour = target.color;
                    colour.a = DOTween.Lerp(from, endValue, t);
                    target.color = colour;
                };
            });
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tween(target, duration, () =>
            {
                float from = target.alpha;
                return t => target.alpha = DOTween.Lerp(from, endValue, t);
            });
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tween(target, duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return t => target.anchoredPosition = new Vector2(DOTween.Lerp(from.x, endValue.x, t), DOTween.Lerp(from.y, endValue.y, t));
            });
        }

        /// <summary>
        /// Shakes around the start point, less and less when fadeOut is set, and ends on it.
        /// </summary>
        public static Tween DOShakeAnchorPos(this RectTransform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            // vibrato, randomness and snapping are ignored here: each update jumps to a fresh
            // random offset, while DOTween uses vibrato for how much it vibrates, randomness for
            // how far the direction varies and snapping to keep whole numbers.
            return new Tween(target, duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return t =>
                {
                    float reach = t >= 1 ? 0 : strength * (fadeOut ? 1 - t : 1);
                    target.anchoredPosition = new Vector2(from.x + reach * (UnityEngine.Random.value * 2 - 1), from.y + reach * (UnityEngine.Random.value * 2 - 1));
                };
            });
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tween(target, duration, () =>
            {
                float from = target.localPosition.x;
                return t =>
                {
                    Vector3 position = target.localPosition;
                    position.x = DOTween.Lerp(from, endValue, t);
                    target.localPosition = position;
                };
            });
        }
    }
}
