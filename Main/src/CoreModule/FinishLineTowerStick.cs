using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Tower stick. The serialized Rigidbody and Collider let it switch between held in place and
	/// free.
	/// </summary>
	public class FinishLineTowerStick : MonoBehaviour
	{
		[SerializeField]
		private Material stickMaterial;
		[SerializeField]
		private GameObject nailObject;
		[SerializeField]
		private MeshRenderer meshRenderer;
		[SerializeField]
		private Rigidbody rb;
		[SerializeField]
		private Collider collider;

		/// <summary>
		/// Nail and Pop are the two states a stick can end in.
		/// </summary>
		/// <summary>
		/// Held in place with its nail showing.
		/// </summary>
		public void Nail()
		{
			nailObject.SetActive(true);
			meshRenderer.sharedMaterial = stickMaterial;
			rb.isKinematic = true;
			collider.enabled = false;
		}

		/// <summary>
		/// Let go: it falls on its own.
		/// </summary>
		public void Pop()
		{
			nailObject.SetActive(false);
			transform.SetParent(null);
			rb.isKinematic = false;
			collider.enabled = true;
		}
	}
}
