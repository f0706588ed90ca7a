/*
 * Level button entity tied to a numbered channel, packed through flex data and shown on its label.
 * It bobs until the player's stack first enters its trigger, then fires Triggered with its channel
 * once and plays its press animation.
 */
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
		/// Static, so listeners subscribe once for all buttons and tell them apart by the channel
		/// passed.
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
		[SerializeField]
		private float frequency;
		[SerializeField]
		private float amplitude;

		private bool isTriggered;
		private int channel;

		public override List<int> PackFlexData()
		{
			return new List<int> { channel };
		}
		public override void UnpackFlexData(List<int> flexData)
		{
			channel = flexData[0];
			channelTextMesh.text = channel.ToString();
		}

		/// <summary>
		/// The player's stack (layer 3) presses the button, once.
		/// </summary>
		private void OnTriggerEnter(Collider other)
		{
			if (isTriggered || other.gameObject.layer != 3) return;
			isTriggered = true;
			StartCoroutine(TriggerRoutine());
			Triggered?.Invoke(channel);
		}
		/// <summary>
		/// Until it is pressed, the button bobs.
		/// </summary>
		private void Update()
		{
			if (isTriggered) return;
			buttonTransform.localPosition = new Vector3(0f, Mathf.Sin(Time.time * frequency) * amplitude, 0f);
		}

		/// <summary>
		/// The button goes down with a flash and sparkles.
		/// </summary>
		private IEnumerator TriggerRoutine()
		{
			triggerVFX.SetActive(true);
			sparklesPS.Play();
			for (float t = 0f; t < 0.2f; t += Time.deltaTime)
			{
				// Lerps from the current position with a growing fraction, so it closes in fast;
				// the loop can stop short of -0.1, hence the snap after it.
				buttonTransform.localPosition = Vector3.Lerp(buttonTransform.localPosition, new Vector3(0f, -0.1f, 0f), t / 0.2f);
				yield return null;
			}
			buttonTransform.localPosition = new Vector3(0f, -0.1f, 0f);
		}
	}
}
