using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Dispenser that adds a Topping and animates particles along its chute and tube.
	/// </summary>
	public class ToppingDispenser : Entity
	{
		[SerializeField]
		private Transform chuteParticlesAnchor;
		[SerializeField]
		private List<Transform> particlesRotators;
		[SerializeField]
		private float tubeParticlesSpeed;
		[SerializeField]
		private TextMeshPro textMesh;

		private Topping topping;
		/// <summary>
		/// Offset applied to the pipe particles, moved at tubeParticlesSpeed.
		/// </summary>
		private Vector3 pipeParticlesOffset;

		/// <summary>
		/// Static so UI can label a topping without a dispenser instance.
		/// </summary>
		public static string GetToppingName(Topping topping)
		{
			return null;
		}
		public override List<int> PackFlexData()
		{
			return null;
		}
		public override void UnpackFlexData(List<int> flexData)
		{
		}

		private void OnTriggerEnter(Collider other)
		{
		}
		private void Update()
		{
		}
	}
}
