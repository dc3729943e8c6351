// Stand-in for DOTween's ShortcutExtensions (a package not available outside Unity): tweens of a Transform, and killing or
// completing the tweens of a target.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localScale, f => target.localScale = start + (endValue - start) * f);
        }

        /// <summary>
        /// WorldAxisAdd and LocalAxisAdd are handled here like Fast, turning the shortest way to
        /// endValue as an absolute angle, unlike DOTween, which adds endValue to the current
        /// rotation.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero;
            Vector3 end = endValue;
            return new Tweener(target, duration, () =>
            {
                start = target.eulerAngles;
                if (mode != RotateMode.FastBeyond360)
                {
                    end = start + new Vector3(DeltaAngle(start.x, endValue.x), DeltaAngle(start.y, endValue.y), DeltaAngle(start.z, endValue.z));
                }
            }, f => target.eulerAngles = start + (end - start) * f);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return new Tweener(target, duration, () => start = target.localPosition.y, f =>
            {
                Vector3 position = target.localPosition;
                position.y = Snap(start + (endValue - start) * f, snapping);
                target.localPosition = position;
            });
        }

        /// Moves by <paramref name="byValue"/> in steps added to the position, so other tweens can move the same target meanwhile.
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 applied = Vector3.zero;
            return new Tweener(target, duration, null, f =>
            {
                Vector3 step = byValue * f - applied;
                applied += step;
                Vector3 position = target.position + step;
                target.position = new Vector3(Snap(position.x, snapping), Snap(position.y, snapping), Snap(position.z, snapping));
            });
        }

        /// Shakes the local position around where it was, vibrato times a second, ending back there; with fadeOut the shakes shrink.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f,
            bool snapping = false, bool fadeOut = true)
        {
            // This stub ignores randomness: each shake is a random point in the unit sphere scaled
            // by strength, whereas DOTween uses randomness to vary the shake direction.
            Vector3 start = Vector3.zero;
            Vector3[] points = null;
            Tweener tween = new Tweener(target, duration, () =>
            {
                start = target.localPosition;
                int count = Mathf.Max(2, Mathf.RoundToInt(duration * vibrato));
                points = new Vector3[count + 1];
                for (int i = 1; i < count; i++)
                {
                    float scale = fadeOut ? 1f - (float)i / count : 1f;
                    points[i] = Vector3.Scale(Random.insideUnitSphere, strength) * scale;
                }
            }, f =>
            {
                float at = f * (points.Length - 1);
                int index = Mathf.Min(Mathf.FloorToInt(at), points.Length - 2);
                Vector3 offset = points[index] + (points[index + 1] - points[index]) * (at - index);
                Vector3 position = start + offset;
                target.localPosition = new Vector3(Snap(position.x, snapping), Snap(position.y, snapping), Snap(position.z, snapping));
            });
            return tween.SetEase(Ease.Linear);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in TweenManager.Running(target))
            {
                if (complete)
                {
                    tween.Finish(true);
                }
                tween.killed = true;
                count++;
            }
            return count;
        }

        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            int count = 0;
            foreach (Tween tween in TweenManager.Running(target))
            {
                tween.Finish(withCallbacks);
                count++;
            }
            return count;
        }

        private static float DeltaAngle(float current, float target)
        {
            float delta = Mathf.Repeat(target - current, 360f);
            return delta > 180f ? delta - 360f : delta;
        }

        private static float Snap(float value, bool snapping) => snapping ? Mathf.Round(value) : value;
    }
}
