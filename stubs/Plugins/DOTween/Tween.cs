// Stand-in for DOTween's Tween, Tweener, TweenCallback, RotateMode and Ease: a tween of one Transform value, run by TweenRunner.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }

    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        InOutQuad
    }

    public abstract class Tween
    {
        internal Transform target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;

        /// <summary>
        /// Reads the start value from the target and returns the setter for an eased progress (0 to 1).
        /// </summary>
        internal Func<Action<float>> begin;
        Action<float> apply;

        /// <summary>
        /// Advances by the frame's time; returns true on the frame the tween ends.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            if (apply == null)
                apply = begin();
            elapsed += deltaTime;
            float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0f, 1f) : 1f;
            apply(Evaluate(t));
            return t >= 1f;
        }

        /// <summary>
        /// Jumps to the end value.
        /// </summary>
        internal void Finish()
        {
            if (apply == null)
                apply = begin();
            apply(1f);
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default:
                    return t * (2f - t);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>
    /// The one concrete tween: what it changes is given by <see cref="Tween.begin"/>.
    /// </summary>
    internal sealed class TransformTweener : Tweener
    {
    }
}
