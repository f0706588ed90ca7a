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

		/// <summary>
		/// Each popsicle delivered here flashes the step, and the tower moves down so the next,
		/// higher multiplier is the one the next popsicle sells at.
		/// </summary>
		public override void Trigger()
		{
			Flash();
			StartCoroutine(OffsetMultipliersTowerRoutine());
		}

		/// <summary>
		/// The tower: five multipliers up from the step's own, one a block, in turns of colour.
		/// </summary>
		private void Start()
		{
			baseColors = meshRenderers.ConvertAll(meshRenderer => meshRenderer.material.GetColor("_BaseColor"));
			multipliers = new List<TowerMultiplier>();
			for (int i = 0; i < 5; i++)
			{
				TowerMultiplier multiplier = Instantiate(towerMultiplierPrefab, multipliersTower).GetComponent<TowerMultiplier>();
				multiplier.transform.localPosition = new Vector3(0f, i, 0f);
				multiplier.Setup(Multiplier + i, i % 2 == 0);
				multipliers.Add(multiplier);
			}
		}

		private IEnumerator OffsetMultipliersTowerRoutine()
		{
			if (multipliersOffset + 1 >= multipliers.Count - 1) yield break;
			multipliersOffset++;
			multipliers[multipliersOffset].Flash();
			multiplier++;
			Vector3 from = multipliersTower.localPosition;
			for (float t = 0f; t < 0.2f; t += Time.deltaTime)
			{
				multipliersTower.localPosition = from + Vector3.down * (t / 0.2f);
				yield return null;
			}
			multipliersTower.localPosition = from + Vector3.down;
		}

		private void Flash()
		{
			StartCoroutine(FlashRoutine());
		}

		private IEnumerator FlashRoutine()
		{
			meshRenderers.ForEach(meshRenderer => meshRenderer.material.SetColor("_BaseColor", Color.white));
			yield return new WaitForSeconds(0.1f);
			for (int i = 0; i < meshRenderers.Count; i++)
			{
				meshRenderers[i].material.SetColor("_BaseColor", baseColors[i]);
			}
		}
	}
}
