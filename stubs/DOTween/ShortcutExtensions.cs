// Stand-in for DOTween's shortcuts (DG.Tweening) on transforms, cameras and materials: each makes a Tweener on its target, its start read when it begins.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) => Move(target, () => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) => Move(target, () => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0f, endValue, 0f), duration);

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration) => Move(target, () => target.position, v => target.position = new Vector3(target.position.x, target.position.y, v.z), new Vector3(0f, 0f, endValue), duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) => Move(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) => Move(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        /// <summary>Adds byValue to the scale over the tween, by the change since the last frame, so it adds up with other tweens.</summary>
        public static Tweener DOBlendableScaleBy(this Transform target, Vector3 byValue, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                float shown = 0f;
                return e =>
                {
                    target.localScale += byValue * (e - shown);
                    shown = e;
                };
            });
        }

        /// <summary>Fast: the shortest way to the world rotation; LocalAxisAdd: turns by endValue about the local axes.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Only LocalAxisAdd gets its own path. FastBeyond360 and WorldAxisAdd fall through to
            // the shortest-way Fast path here, unlike DOTween, where FastBeyond360 can turn past
            // 360 degrees and WorldAxisAdd adds the rotation about world axes.
            if (mode == RotateMode.LocalAxisAdd)
            {
                return new Tweener(target, duration, t =>
                {
                    Quaternion from = target.localRotation;
                    return e => target.localRotation = from * Quaternion.Euler(endValue * e);
                });
            }
            return Turn(target, () => target.rotation, q => target.rotation = q, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) => Turn(target, () => target.localRotation, q => target.localRotation = q, endValue, duration);

        /// <summary>The scale swings towards punch and back vibrato times, going past the start by elasticity, and settles at the start.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            // vibrato and elasticity must be passed here, while DOTween's DOPunchScale defaults
            // them to 10 and 1.
            return new Tweener(target, duration, t =>
            {
                Vector3 from = target.localScale;
                return e =>
                {
                    float wave = MathF.Sin(e * Math.Max(vibrato, 1) * MathF.PI);
                    target.localScale = from + punch * ((1f - e) * (wave >= 0f ? wave : wave * elasticity));
                };
            }).SetEase(Ease.Linear);
        }

        /// <summary>The local rotation jumps between vibrato points a second, strength degrees fading to none; randomness shortens them at random.</summary>
        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                float from = target.GetFloat(property);
                return e => target.SetFloat(property, from + (endValue - from) * e);
            });
        }

        public static Tweener DOShakeRotation(this Camera target, float duration, float strength, int vibrato, float randomness) => target.transform.DOShakeRotation(duration, strength, vibrato, randomness);

        /// <summary>
        /// Takes one strength for all three axes and has no default values and no fade-out switch.
        /// DOTween's version defaults to strength 90, vibrato 10 and randomness 90, and fades out
        /// unless told otherwise.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness)
        {
            return new Tweener(target, duration, t =>
            {
                Quaternion from = target.localRotation;
                int count = Math.Max(1, (int)MathF.Round(vibrato * duration));
                Vector3[] points = new Vector3[count + 1];
                for (int i = 0; i < count; i++)
                {
                    float amplitude = strength * (1f - (float)i / count) * (i % 2 == 0 ? 1f : -1f);
                    points[i] = new Vector3(Shorten(randomness), Shorten(randomness), Shorten(randomness)) * amplitude;
                }
                return e =>
                {
                    float at = Mathf.Clamp01(e) * (count + 1);
                    int i = Math.Min((int)at, count);
                    Vector3 before = i == 0 ? new Vector3(0f, 0f, 0f) : points[i - 1];
                    target.localRotation = from * Quaternion.Euler(before + (points[i] - before) * (at - i));
                };
            }).SetEase(Ease.Linear);
        }

        /// <summary>Kills the component's tweens (OnKill runs, OnComplete does not); returns how many.</summary>
        public static int DOKill(this Component target) => DOTween.Kill(target);

        /// <summary>The group's alpha goes to endValue.</summary>
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                float from = target.alpha;
                return e => target.alpha = from + (endValue - from) * e;
            });
        }

        /// <summary>The image's colour goes to endValue.</summary>
        public static Tweener DOColor(this UnityEngine.UI.Image target, Color endValue, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                Color from = target.color;
                return e => target.color = new Color(from.r + (endValue.r - from.r) * e, from.g + (endValue.g - from.g) * e, from.b + (endValue.b - from.b) * e, from.a + (endValue.a - from.a) * e);
            });
        }

        /// <summary>The text's alpha goes to endValue.</summary>
        public static Tweener DOFade(this TMPro.TMP_Text target, float endValue, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                Color from = target.color;
                return e => target.color = new Color(from.r, from.g, from.b, from.a + (endValue - from.a) * e);
            });
        }

        /// <summary>Tweens from get's value to endValue (added to it when relative); set may take only some axes.</summary>
        private static Tweener Move(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                Vector3 from = get();
                Vector3 to = t.relative ? from + endValue : endValue;
                return e => set(from + (to - from) * e);
            });
        }

        private static Tweener Turn(Transform target, Func<Quaternion> get, Action<Quaternion> set, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, t =>
            {
                Quaternion from = get();
                Quaternion to = Quaternion.Euler(t.relative ? from.eulerAngles + endValue : endValue);
                return e => set(Slerp(from, to, e));
            });
        }

        /// <summary>The shortest arc from a to b; t past 0..1 goes on along it.</summary>
        private static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float wa = 1f - t;
            float wb = t;
            if (dot < 0.9995f)
            {
                float angle = MathF.Acos(dot);
                wa = MathF.Sin(wa * angle) / MathF.Sin(angle);
                wb = MathF.Sin(t * angle) / MathF.Sin(angle);
            }
            Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        private static float Shorten(float randomness) => 1f - Mathf.Clamp01(randomness / 180f) * UnityEngine.Random.Range(0, 1001) / 1000f;
    }
}
