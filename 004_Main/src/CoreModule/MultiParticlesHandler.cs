using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Groups several ParticleSystems so that emission can be turned on or off for all of them
	/// together.
	/// </summary>
	public class MultiParticlesHandler : MonoBehaviour
	{
		private List<ParticleSystem> particleSystems;

		public void EnableEmission(bool isEnabled)
		{

		}

		/// <summary>
		/// A delayed toggle runs as a coroutine. It stops if this GameObject is disabled first.
		/// </summary>
		public void EnableEmissionDelayed(float delay, bool isEnabled)
		{

		}

		private void Awake()
		{

		}

		private IEnumerator EnableEmissionDelayedRoutine(float delay, bool isEnabled)
		{
			yield break;
		}
	}
}
