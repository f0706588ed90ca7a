using System.Collections;
using DG.Tweening;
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
		[SerializeField]
		protected int multiplier = 1;

		public Transform DeliveryTarget => deliveryTarget;

		/// <summary>
		/// The step's place along the run (its world z).
		/// </summary>
		public float ZPosition
		{
			get => transform.position.z;
			set => transform.position = new Vector3(transform.position.x, transform.position.y, value);
		}

		/// <summary>
		/// What a popsicle delivered here sells for, times its worth.
		/// </summary>
		public int Multiplier => multiplier;

		public void Setup(Material material, int multiplier)
		{
			meshRenderer.sharedMaterial = material;
			baseColor = meshRenderer.material.GetColor("_BaseColor");
			this.multiplier = multiplier;
			textMesh.text = "x" + multiplier;
		}

		/// <summary>
		/// A cleared step hops; a step the player did not reach drops away.
		/// </summary>
		public Tween Toss(bool cleared)
		{
			return cleared ? transform.DOPunchScale(Vector3.one * 0.2f, 0.3f, 5, 0.5f) : transform.DOMoveY(transform.position.y - 2f, 0.5f);
		}

		public virtual void Trigger()
		{
			Flash();
		}
		
		/// <summary>
		/// A step the run ended before goes dark.
		/// </summary>
		public virtual void TriggerFailed()
		{
			meshRenderer.material.SetColor("_BaseColor", baseColor * 0.5f);
		}

		protected virtual void Awake()
		{
			baseColor = meshRenderer.material.GetColor("_BaseColor");
			textMesh.text = "x" + multiplier;
		}

		private void Flash()
		{
			StartCoroutine(FlashRoutine());
		}
		
		/// <summary>
		/// White for a tenth of a second, then its own colour again.
		/// </summary>
		private IEnumerator FlashRoutine()
		{
			meshRenderer.material.SetColor("_BaseColor", Color.white);
			yield return new WaitForSeconds(0.1f);
			meshRenderer.material.SetColor("_BaseColor", baseColor);
		}
	}
}
