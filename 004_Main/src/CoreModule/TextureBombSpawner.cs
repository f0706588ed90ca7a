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
			return null;
		}

		public override void UnpackFlexData(List<int> flexData)
		{
		}

		private void Update()
		{
		}

		private void OnTriggerEnter(Collider other)
		{
		}
	}
}
