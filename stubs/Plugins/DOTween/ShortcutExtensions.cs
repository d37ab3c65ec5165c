// Stand-in for DOTween's ShortcutExtensions: the Transform tweens the scripts start.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Start(target, duration, () =>
            {
                Vector3 from = target.position;
                return p => target.position = Snap(from + (endValue - from) * p, snapping);
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Start(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return p => target.localPosition = Snap(from + (endValue - from) * p, snapping);
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Start(target, duration, () =>
            {
                float from = target.localPosition.x;
                return p =>
                {
                    Vector3 v = target.localPosition;
                    v.x = from + (endValue - from) * p;
                    target.localPosition = Snap(v, snapping);
                };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Start(target, duration, () =>
            {
                float from = target.localPosition.y;
                return p =>
                {
                    Vector3 v = target.localPosition;
                    v.y = from + (endValue - from) * p;
                    target.localPosition = Snap(v, snapping);
                };
            });
        }

        /// <summary>
        /// With WorldAxisAdd this stub puts the added rotation in front of the local rotation, so
        /// it turns about the parent's axes. DOTween turns about the world axes, and the two differ
        /// under a rotated parent.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(target, duration, () =>
            {
                Quaternion from = target.localRotation;
                Vector3 fromEuler = target.localEulerAngles;
                switch (mode)
                {
                    case RotateMode.FastBeyond360:
                        return p => target.localEulerAngles = fromEuler + (endValue - fromEuler) * p;
                    case RotateMode.LocalAxisAdd:
                        return p => target.localRotation = from * Quaternion.Euler(endValue * p);
                    case RotateMode.WorldAxisAdd:
                        return p => target.localRotation = Quaternion.Euler(endValue * p) * from;
                    default:
                        Quaternion to = Quaternion.Euler(endValue);
                        return p => target.localRotation = Quaternion.Slerp(from, to, p);
                }
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Start(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return p => target.localScale = from + (endValue - from) * p;
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Moves the local position through vibrato random points a second within strength around the
        /// start (shrinking to nothing when fadeOut) and back to the start.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // The randomness argument is ignored here: each point gets its own random offset on
            // each axis. In DOTween, randomness limits how far each shake's direction may turn
            // from the one before, and 0 shakes along a single direction.
            Tweener tween = Start(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                int count = Math.Max(2, (int)(vibrato * duration));
                Vector3[] offsets = new Vector3[count + 1];
                for (int i = 1; i < count; i++)
                {
                    float scale = fadeOut ? 1f - (float)i / count : 1f;
                    offsets[i] = new Vector3(
                        UnityEngine.Random.Range(-1f, 1f) * strength.x,
                        UnityEngine.Random.Range(-1f, 1f) * strength.y,
                        UnityEngine.Random.Range(-1f, 1f) * strength.z) * scale;
                }
                return p =>
                {
                    float f = p * count;
                    int i = Math.Min((int)f, count - 1);
                    Vector3 offset = offsets[i] + (offsets[i + 1] - offsets[i]) * (f - i);
                    target.localPosition = Snap(from + offset, snapping);
                };
            });
            tween.ease = Ease.Linear;
            return tween;
        }

        static Tweener Start(Transform target, float duration, Func<Action<float>> begin)
        {
            return TweenRunner.Add(new TransformTweener { target = target, duration = duration, begin = begin });
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }
    }
}
