using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
	public class TriggerButton : Entity
	{
		/// <summary>
		/// Static event carrying the channel number, so any listener tuned to that channel reacts
		/// to any button.
		/// </summary>
		public static Action<int> Triggered;

		[SerializeField]
		private TextMeshPro channelTextMesh;
		[SerializeField]
		private Transform buttonTransform;
		[SerializeField]
		private GameObject triggerVFX;
		[SerializeField]
		private ParticleSystem sparklesPS;
		/// <summary>
		/// frequency and amplitude set the idle motion of the button transform.
		/// </summary>
		[SerializeField]
		private float frequency;
		[SerializeField]
		private float amplitude;

		/// <summary>
		/// Keeps the button from firing Triggered more than once.
		/// </summary>
		private bool isTriggered;
		private int channel;

		public override List<int> PackFlexData()
		{
			return null;
		}
		public override void UnpackFlexData(List<int> flexData)
		{
		}

		private void OnTriggerEnter(Collider other)
		{
		}
		private void Update()
		{
		}

		private IEnumerator TriggerRoutine()
		{
			return null;
		}
	}
}
