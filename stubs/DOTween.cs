// Stand-in for DOTween (DG.Tweening): tweens that move a value over a duration of game time,
// advanced by the engine's frame loop, then call OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private readonly float duration;
        private readonly Action<float> apply;
        private Action onComplete;
        private float elapsed;
        private bool done;

        /// <summary>
        /// Every tween here moves its value along a straight line from start to end, while
        /// DOTween's tweens use the OutQuad ease unless another is set.
        /// </summary>
        internal Tween(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Jumps to the end value and calls OnComplete; a finished tween does nothing.
        /// </summary>
        public void Complete()
        {
            if (done) return;
            done = true;
            running.Remove(this);
            apply?.Invoke(1f);
            onComplete?.Invoke();
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (var tween in running.ToArray())
            {
                tween.elapsed += deltaTime;
                if (tween.elapsed >= tween.duration) tween.Complete();
                else tween.apply?.Invoke(tween.elapsed / tween.duration);
            }
        }

        internal static void KillAll() => running.Clear();
    }

    public static class ShortcutExtensions
    {
        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var from = target.color;
            return new Tween(duration, t => target.color = new Color(
                from.r + (endValue.r - from.r) * t,
                from.g + (endValue.g - from.g) * t,
                from.b + (endValue.b - from.b) * t,
                from.a + (endValue.a - from.a) * t));
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var from = target.alpha;
            return new Tween(duration, t => target.alpha = from + (endValue - from) * t);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, Action callback) => new Tween(delay, null).OnComplete(callback);
    }
}
