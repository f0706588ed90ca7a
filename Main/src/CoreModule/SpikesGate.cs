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
			return new List<int> { (int)pattern };
		}

		public override void UnpackFlexData(List<int> flexData)
		{
			pattern = (SpikesGatePattern)flexData[0];
		}

		private void Awake()
		{
			slamDuration = 0.15f;
			retractDuration = 0.6f;
		}
		private void OnEnable()
		{
			Player.RevivalBegin += OnRevivalBegin;
			StartCoroutine(AnimateRoutine());
		}
		private void OnDisable()
		{
			Player.RevivalBegin -= OnRevivalBegin;
		}
		/// <summary>
		/// Receives the safe-zone distance that a revival starts with; a gate inside it stops,
		/// its spikes up.
		/// </summary>
		private void OnRevivalBegin(float revivalSafeZone)
		{
			if (Mathf.Abs(transform.position.z - Player.Instance.Z) >= revivalSafeZone) return;
			StopAllCoroutines();
			spikesContent.SetActive(false);
		}

		/// <summary>
		/// Over and over: the pistons slam all together, one after another, or every other one
		/// and then the rest, with a pause between rounds.
		/// </summary>
		private IEnumerator AnimateRoutine()
		{
			while (true)
			{
				for (int i = 0; i < pistons.Count; i++)
				{
					bool second = pattern == SpikesGatePattern.EveryOther && i % 2 == 1;
					if (!second)
					{
						StartCoroutine(SlamPistonRoutine(pistons[i]));
					}
					if (pattern == SpikesGatePattern.OneByOne)
					{
						yield return new WaitForSeconds(slamDuration);
					}
				}
				if (pattern == SpikesGatePattern.EveryOther)
				{
					yield return new WaitForSeconds(slamDuration + retractDuration);
					for (int i = 1; i < pistons.Count; i += 2)
					{
						StartCoroutine(SlamPistonRoutine(pistons[i]));
					}
				}
				yield return new WaitForSeconds(slamDuration + retractDuration + 0.5f);
			}
		}
		/// <summary>
		/// Drives one piston, so several pistons can run as separate coroutines.
		/// </summary>
		private IEnumerator SlamPistonRoutine(SpikesGatePiston piston)
		{
			for (float t = 0f; t < slamDuration; t += Time.deltaTime)
			{
				piston.SetPosition(t / slamDuration);
				yield return null;
			}
			for (float t = 0f; t < retractDuration; t += Time.deltaTime)
			{
				piston.SetPosition(1f - t / retractDuration);
				yield return null;
			}
			piston.SetPosition(0f);
		}
	}
}
