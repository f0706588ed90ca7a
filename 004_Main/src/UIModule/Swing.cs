using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// Speed and amplitude are Inspector values; a zero amplitude leaves nothing to swing.
	/// </summary>
	public class Swing : MonoBehaviour
	{
		private void Update()
		{
		}

		[SerializeField]
		private float speed;

		[SerializeField]
		private float amplitude;
	}
}
