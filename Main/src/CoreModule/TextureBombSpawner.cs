using System;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
	public class TextureBombSpawner : Entity
	{
		/// <summary>
		/// Static event shared by every spawner, so listeners hear a pickup from any instance.
		/// </summary>
		public static Action Collected;

		[SerializeField]
		private Transform rotatorTransform;
		[SerializeField]
		private Transform bombTransform;
		[SerializeField]
		private MeshRenderer bombMeshRenderer;
		[SerializeField]
		private float rotationSpeed;
		[SerializeField]
		private float movementSpeed;

		private TextureBomb textureBomb;
		/// <summary>
		/// Keeps a single spawner from counting more than one pickup.
		/// </summary>
		private bool isCollected;

		public override List<int> PackFlexData()
		{
			return new List<int> { (int)textureBomb };
		}

		/// <summary>
		/// The bomb from the level, in its spawner colour.
		/// </summary>
		public override void UnpackFlexData(List<int> flexData)
		{
			textureBomb = (TextureBomb)flexData[0];
			bombMeshRenderer.material.SetColor("_BaseColor", TextureBombData.Get(textureBomb).SpawnerColor);
		}

		/// <summary>
		/// The bomb spins and bobs until it is taken.
		/// </summary>
		private void Update()
		{
			rotatorTransform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime);
			bombTransform.localPosition = new Vector3(0f, Mathf.Sin(Time.time * movementSpeed) * 0.1f, 0f);
		}

		/// <summary>
		/// The first popsicle to touch the bomb takes it, and its texture spreads along the stack from there.
		/// </summary>
		private void OnTriggerEnter(Collider other)
		{
			if (isCollected || !other.TryGetComponent(out Popsicle popsicle)) return;
			isCollected = true;
			bombTransform.gameObject.SetActive(false);
			Collected?.Invoke();
			Player.Instance.PropagateTextureBomb(popsicle, textureBomb);
		}
	}
}
