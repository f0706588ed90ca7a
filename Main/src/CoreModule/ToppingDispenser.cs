/*
 * Topping dispenser entity: its topping goes in and out of the level's flex data as the enum
 * value, is named on the label and is added to each popsicle entering its trigger. Every frame it
 * spins the particle rotators and scrolls the chute particles down in a loop.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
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
		private Vector3 pipeParticlesOffset;

		public static string GetToppingName(Topping topping)
		{
			return topping switch
			{
				Topping.Sprinkles => "SPRINKLES",
				Topping.ChocolateChips => "CHOCO CHIPS",
				_ => "NUTS"
			};
		}
		public override List<int> PackFlexData()
		{
			return new List<int> { (int)topping };
		}
		public override void UnpackFlexData(List<int> flexData)
		{
			topping = (Topping)flexData[0];
			textMesh.text = GetToppingName(topping);
		}

		private void OnTriggerEnter(Collider other)
		{
			if (other.TryGetComponent(out Popsicle popsicle))
			{
				popsicle.AddTopping(topping);
			}
		}
		/// <summary>
		/// The particles turn in their rotators and run down the chute, over and over.
		/// </summary>
		private void Update()
		{
			foreach (Transform particlesRotator in particlesRotators)
			{
				particlesRotator.Rotate(Vector3.up, 360f * tubeParticlesSpeed * Time.deltaTime);
			}
			// The offset drops by tubeParticlesSpeed units a second, and C# % keeps the sign, so y
			// stays in (-1, 0] and wraps, e.g. -0.98 - 0.05 = -1.03 becomes -0.03.
			pipeParticlesOffset = new Vector3(0f, (pipeParticlesOffset.y - tubeParticlesSpeed * Time.deltaTime) % 1f, 0f);
			chuteParticlesAnchor.localPosition = pipeParticlesOffset;
		}
	}
}
