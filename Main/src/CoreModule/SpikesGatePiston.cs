/*
 * Drives a spike piston from one value t: at 0 the spikes sit 2 up on a pole of scale 1, at 1 they
 * are at 0 on a pole of scale 3. Its trigger counts only past t = 0.5.
 */
using UnityEngine;

namespace Main.CoreModule
{
	public class SpikesGatePiston : MonoBehaviour
	{
		[SerializeField]
		private Transform poleTransform;
		[SerializeField]
		private Transform spikesTransform;
		[SerializeField]
		private BoxCollider boxCollider;

		public void SetPosition(float t)
		{
			spikesTransform.localPosition = new Vector3(0f, 2f * (1f - t), 0f);
			poleTransform.localScale = new Vector3(1f, 1f + 2f * t, 1f);
			boxCollider.enabled = t > 0.5f;
		}

		private void OnTriggerEnter(Collider other)
		{	
			Hit(other);
		}

		/// <summary>
		/// Stay repeats Hit every physics step, so something already inside is hit once Hit's
		/// checks pass.
		/// </summary>
		private void OnTriggerStay(Collider other)
		{	
			Hit(other);
		}

		/// <summary>
		/// A slammed piston crushes the popsicle under it, or squashes the whole stack on the player.
		/// </summary>
		private void Hit(Collider other)
		{
			if (!boxCollider.enabled || !Player.Instance.FailAllowed) return;
			if (other.TryGetComponent(out Popsicle popsicle))
			{
				popsicle.Squash();
				Player.Instance.RemovePopsicle(popsicle);
			}
			else if (other.GetComponent<IDamageable>() != null)
			{
				Player.Instance.Squash();
			}
		}
	}
}
