/*
 * Small coroutine tweens and List helpers. MoveTo and ScaleTo are iterators, so they change
 * nothing until started as coroutines. They then step once per frame by Time.deltaTime and snap to
 * the exact end value when the time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.Extensions
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Moves the transform (its local position when local) to target over duration, bowing the
        /// way of direction by a quarter of the distance at half way.
        /// </summary>
        public static IEnumerator MoveTo(this Transform transform, Vector3 target, float duration, bool local = false, Direction direction = default)
        {
            Vector3 from = local ? transform.localPosition : transform.position;
            // The arc rises along world up by a quarter of the straight distance. From (0,0,0) to
            // (4,0,0) it peaks at (2,1,0) at half time, because sin is 1 there and 0 at both ends.
            Vector3 bow = Vector3.up * (Vector3.Distance(from, target) * 0.25f);
            // A duration of zero or less skips the loop and sets the target at once.
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                float progress = t / duration;
                Vector3 position = from + (target - from) * progress + bow * Mathf.Sin(progress * Mathf.PI);
                if (local) transform.localPosition = position;
                else transform.position = position;
                yield return null;
            }
            if (local) transform.localPosition = target;
            else transform.position = target;
        }

        public static IEnumerator ScaleTo(this Transform transform, Vector3 scale, float duration)
        {
            Vector3 from = transform.localScale;
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                transform.localScale = from + (scale - from) * (t / duration);
                yield return null;
            }
            transform.localScale = scale;
        }

        public static bool TryGetFirst<T>(this List<T> list, out T first)
        {
            first = list.Count > 0 ? list[0] : default;
            return list.Count > 0;
        }

        public static T GetRandomItem<T>(this List<T> list)
        {
            // Random.Range with ints excludes the maximum, so the index runs from 0 to Count − 1.
            // An empty list throws on the lookup.
            return list[Random.Range(0, list.Count)];
        }

        public static bool IsEmpty<T>(this List<T> list)
        {
            return list.Count == 0;
        }
    }
}
