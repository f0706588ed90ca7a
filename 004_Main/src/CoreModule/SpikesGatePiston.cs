using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Gate piston with a pole, spikes and a trigger BoxCollider.
	/// </summary>
	public class SpikesGatePiston : MonoBehaviour
	{
		[SerializeField]
		private Transform poleTransform;
		[SerializeField]
		private Transform spikesTransform;
		[SerializeField]
		private BoxCollider boxCollider;

		/// <summary>
		/// The parameter t sets how far the piston is extended.
		/// </summary>
		public void SetPosition(float t)
		{
		
		}

		private void OnTriggerEnter(Collider other)
		{	
		}

		private void OnTriggerStay(Collider other)
		{	
		}
	}
}
