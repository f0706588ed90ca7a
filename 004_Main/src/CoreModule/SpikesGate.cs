using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Obstacle whose pistons slam the spikes and then retract, timed by slamDuration and
	/// retractDuration.
	/// </summary>
	public class SpikesGate : Entity
	{
		[SerializeField]
		private GameObject spikesContent;
		[SerializeField]
		private List<SpikesGatePiston> pistons;

		private float slamDuration;
		private float retractDuration;
		private SpikesGatePattern pattern;

		public override List<int> PackFlexData()
		{
			return null;
		}

		public override void UnpackFlexData(List<int> flexData)
		{
		}

		private void Awake()
		{
		}
		private void OnEnable()
		{
		}
		private void OnDisable()
		{
		}
		/// <summary>
		/// Receives the safe-zone distance that a revival starts with.
		/// </summary>
		private void OnRevivalBegin(float revivalSafeZone)
		{
		}

		private IEnumerator AnimateRoutine()
		{
			return null;
		}
		/// <summary>
		/// Drives one piston, so several pistons can run as separate coroutines.
		/// </summary>
		private IEnumerator SlamPistonRoutine(SpikesGatePiston piston)
		{
			return null;
		}
	}
}
