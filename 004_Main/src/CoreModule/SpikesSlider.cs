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

		private void Awake()
		{
		}
		private void Update()
		{
		}
	}
}
