/*
 * Switches emission on or off for all of a group's particle systems at once, either now or after a
 * delay run as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Main.CoreModule
{
	public class MultiParticlesHandler : MonoBehaviour
	{
		private List<ParticleSystem> particleSystems;

		public void EnableEmission(bool isEnabled)
		{
			foreach (ParticleSystem particleSystem in particleSystems)
			{
				// EmissionModule is a struct whose properties write through to its particle
				// system, so setting the local copy takes effect.
				ParticleSystem.EmissionModule emission = particleSystem.emission;
				emission.enabled = isEnabled;
			}
		}

		public void EnableEmissionDelayed(float delay, bool isEnabled)
		{
			StartCoroutine(EnableEmissionDelayedRoutine(delay, isEnabled));
		}

		/// <summary>
		/// The group is every particle system under this object.
		/// </summary>
		private void Awake()
		{
			particleSystems = GetComponentsInChildren<ParticleSystem>().ToList();
		}

		private IEnumerator EnableEmissionDelayedRoutine(float delay, bool isEnabled)
		{
			yield return new WaitForSeconds(delay);
			EnableEmission(isEnabled);
		}
	}
}
