using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Last finish step. It owns a tower of multiplier instances created from a prefab.
	/// </summary>
	public class FinishLineFinalStep : FinishLineStep
	{
		[SerializeField]
		private List<MeshRenderer> meshRenderers;
		[SerializeField]
		private GameObject towerMultiplierPrefab;
		[SerializeField]
		private Transform multipliersTower;
		/// <summary>
		/// The base colors are stored one per mesh renderer, in the same order, so each renderer
		/// can be restored after a flash.
		/// </summary>
		private List<Color> baseColors;
		private List<TowerMultiplier> multipliers;
		/// <summary>
		/// A value of -1 means the tower has not been offset yet.
		/// </summary>
		private int multipliersOffset = -1;

		public override void Trigger()
		{

		}

		private void Start()
		{

		}

		private IEnumerator OffsetMultipliersTowerRoutine()
		{
			yield break;
		}

		private void Flash()
		{

		}

		private IEnumerator FlashRoutine()
		{
			yield break;
		}
	}
}
