/*
 * Moves a hand from one point towards another over about one second, then snaps back and repeats
 * for as long as the object stays enabled, since disabling stops the coroutine.
 */
using System.Collections;
using UnityEngine;

namespace Main.UIModule
{
	public class TutorialHandAnimator : MonoBehaviour
	{
		private void OnEnable()
		{
			StartCoroutine(AnimateHandRoutine());
		}

		private IEnumerator AnimateHandRoutine()
		{
			while (true)
			{
				for (float t = 0f; t < 1f; t += Time.deltaTime)
				{
					rectTransform.anchoredPosition = from + (to - from) * t;
					yield return null;
				}
			}
		}

		[SerializeField]
		private RectTransform rectTransform;

		[SerializeField]
		private Vector2 from;

		[SerializeField]
		private Vector2 to;
	}
}
