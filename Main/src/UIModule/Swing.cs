using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// Speed and amplitude are Inspector values; a zero amplitude leaves nothing to swing.
	/// </summary>
	public class Swing : MonoBehaviour
	{
		/// <summary>
		/// Rocks about its z axis, amplitude degrees either way.
		/// </summary>
		private void Update()
		{
			transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Sin(Time.time * speed) * amplitude);
		}

		[SerializeField]
		private float speed;

		[SerializeField]
		private float amplitude;
	}
}
