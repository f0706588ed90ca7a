using System.Collections;
using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// Moves the rect transform between the from and to points set in the Inspector.
	/// </summary>
	public class TutorialHandAnimator : MonoBehaviour
	{
		private void OnEnable()
		{
		}

		/// <summary>
		/// Disabling the object stops this coroutine, and OnEnable runs again on the next
		/// activation.
		/// </summary>
		private IEnumerator AnimateHandRoutine()
		{
		    return default(IEnumerator);
		}

		[SerializeField]
		private RectTransform rectTransform;

		[SerializeField]
		private Vector2 from;

		[SerializeField]
		private Vector2 to;
	}
}
