using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Spins its content at rotationSpeed. direction holds the turn sign and spikesCount the active
	/// spikes, of at most maxSpikes.
	/// </summary>
	public class SpikesRotator : Entity
	{
		[SerializeField]
		private float rotationSpeed;
		[SerializeField]
		private Transform contentTransform;
		[SerializeField]
		private List<Transform> spikes;

		private int spikesCount;
		private int direction;
		private int maxSpikes;

		public override List<int> PackFlexData()
		{
			return null;
		}

		public override void UnpackFlexData(List<int> flexData)
		{
		}

		private void Update()
		{
		}
	}
}
