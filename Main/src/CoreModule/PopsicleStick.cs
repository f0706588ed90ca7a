/*
 * Lets a popsicle's stick drop off under physics and later puts it back. Awake records the stick's
 * parent, local position and rotation so that ResetStick can restore them exactly.
 */
using System.Collections;
using UnityEngine;

namespace Main.CoreModule
{
	public class PopsicleStick : MonoBehaviour
	{
		private Rigidbody rb;
		private Collider collider;
		private Transform baseParent;
		private Vector3 baseLocalPosition;
		private Quaternion baseLocalRotation;

		private void Awake()
		{
			rb = GetComponent<Rigidbody>();
			collider = GetComponent<Collider>();
			baseParent = transform.parent;
			baseLocalPosition = transform.localPosition;
			baseLocalRotation = transform.localRotation;
		}

		public void ActivatePhysics()
		{
			StartCoroutine(ActivatePhysicsRoutine());
		}

		public void ResetStick()
		{
			StartCoroutine(ResetStickRoutine());
		}

		/// <summary>
		/// The stick leaves the popsicle and falls on its own.
		/// </summary>
		private IEnumerator ActivatePhysicsRoutine()
		{
			// Unparenting first means the stick stops following its old parent once the rigidbody
			// takes over.
			transform.SetParent(null);
			collider.enabled = true;
			rb.isKinematic = false;
			yield break;
		}
		
		/// <summary>
		/// Back in the popsicle, where it started, held still.
		/// </summary>
		private IEnumerator ResetStickRoutine()
		{
			// Made kinematic before reparenting, so physics does not move the stick away from its
			// restored pose.
			rb.isKinematic = true;
			collider.enabled = false;
			transform.SetParent(baseParent);
			transform.localPosition = baseLocalPosition;
			transform.localRotation = baseLocalRotation;
			yield break;
		}
	}
}
