using System.Collections;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Falling stick that can be put back where it started.
	/// </summary>
	public class PopsicleStick : MonoBehaviour
	{
		private Rigidbody rb;
		private Collider collider;
		/// <summary>
		/// The parent, local position and local rotation are saved so a reset can undo what physics
		/// moved.
		/// </summary>
		private Transform baseParent;
		private Vector3 baseLocalPosition;
		private Quaternion baseLocalRotation;

		private void Awake()
		{

		}

		public void ActivatePhysics()
		{

		}

		public void ResetStick()
		{

		}

		private IEnumerator ActivatePhysicsRoutine()
		{
			yield break;
		}
		
		private IEnumerator ResetStickRoutine()
		{
			yield break;
		}
	}
}
