using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace Main.CoreModule
{
	/// <summary>
	/// Multiplier step on the finish line. It holds a mesh and a label, and keeps its starting
	/// color so it can go back to it after flashing.
	/// </summary>
	public class FinishLineStep : MonoBehaviour
	{
		[SerializeField]
		[FormerlySerializedAs("deliveryTarget")]
		private Transform deliveryTarget;
		[SerializeField]
		private MeshRenderer meshRenderer;
		[SerializeField]
		private TextMeshPro textMesh;
		private Color baseColor;

		public Transform DeliveryTarget => null;

		public void Setup(Material material, int multiplier)
		{

		}

		public virtual void Trigger()
		{

		}
		
		public virtual void TriggerFailed()
		{
			
		}

		protected virtual void Awake()
		{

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
