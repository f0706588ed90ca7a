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
			return new List<int> { spikesCount, direction };
		}

		/// <summary>
		/// How many of its spikes show (at most all) and which way round it turns (1 or -1).
		/// </summary>
		public override void UnpackFlexData(List<int> flexData)
		{
			maxSpikes = spikes.Count;
			spikesCount = Mathf.Min(flexData[0], maxSpikes);
			direction = flexData[1];
			for (int i = 0; i < maxSpikes; i++)
			{
				spikes[i].gameObject.SetActive(i < spikesCount);
			}
		}

		private void Update()
		{
			contentTransform.Rotate(Vector3.up, rotationSpeed * direction * Time.deltaTime);
		}
	}
}
