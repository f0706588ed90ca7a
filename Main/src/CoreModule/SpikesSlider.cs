using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Moves the spikes container between the from and to positions.
	/// </summary>
	public class SpikesSlider : Entity
	{
		[SerializeField]
		private float from;
		[SerializeField]
		private float to;
		[SerializeField]
		private Transform spikesContainer;

		/// <summary>
		/// speed, strideDuration and totalDuration are derived at runtime, not set in the
		/// inspector.
		/// </summary>
		private float speed;
		private float strideDuration;
		private float totalDuration;

		/// <summary>
		/// A stride from one end to the other takes a second and a half; a round trip is two.
		/// </summary>
		private void Awake()
		{
			strideDuration = 1.5f;
			totalDuration = 2f * strideDuration;
			speed = Mathf.Abs(to - from) / strideDuration;
		}
		private void Update()
		{
			float t = Time.time % totalDuration;
			float x = t < strideDuration ? from + (to - from) * t / strideDuration : to + (from - to) * (t - strideDuration) / strideDuration;
			spikesContainer.localPosition = new Vector3(x, spikesContainer.localPosition.y, spikesContainer.localPosition.z);
		}
	}
}
