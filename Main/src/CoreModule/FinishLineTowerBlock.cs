using System.Collections;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Tower block that shows a reward multiplier. It has one serialized color per multiplier tier,
	/// plus one for death.
	/// </summary>
	public class FinishLineTowerBlock : MonoBehaviour
	{
		[SerializeField]
		private float flashSpeed;
		[SerializeField]
		private MeshRenderer blockMeshRenderer;
		[SerializeField]
		private TextMeshProUGUI textMesh;
		[SerializeField]
		private Color coins2X;
		[SerializeField]
		private Color coins3X;
		[SerializeField]
		private Color coins4X;
		[SerializeField]
		private Color coins5X;
		[SerializeField]
		private Color coins10X;
		[SerializeField]
		private Color coins25X;
		[SerializeField]
		private Color coins50X;
		[SerializeField]
		private Color death;
		/// <summary>
		/// Flash state is tracked by a start timestamp and a flag, so Update can drive the flash
		/// over time without its own coroutine.
		/// </summary>
		private float flashBeginTimeStamp;
		private bool isFlashing;
		private Color baseColor;
		private Color flashColor;
		
		/// <summary>
		/// Reward and Height can be set only from inside this class.
		/// </summary>
		public BlockReward Reward { get; private set; }

		public float Height { get; private set; }

		public void Flash(int count)
		{
			StartCoroutine(AnimateFlashRoutine(count));
		}

		public void StopFlashing()
		{
			StopAllCoroutines();
			isFlashing = false;
			blockMeshRenderer.material.SetColor("_BaseColor", baseColor);
		}

		/// <summary>
		/// count flashes, each one flashSpeed seconds long.
		/// </summary>
		private IEnumerator AnimateFlashRoutine(int count)
		{
			for (int i = 0; i < count; i++)
			{
				flashBeginTimeStamp = Time.time;
				isFlashing = true;
				yield return new WaitForSeconds(flashSpeed);
			}
			StopFlashing();
		}

		/// <summary>
		/// The block takes its reward's colour and label; Height is its share of the tower, higher for
		/// bigger rewards.
		/// </summary>
		public void SetReward(BlockReward reward)
		{
			Reward = reward;
			baseColor = reward switch
			{
				BlockReward.Coins2X => coins2X,
				BlockReward.Coins3X => coins3X,
				BlockReward.Coins4X => coins4X,
				BlockReward.Coins5X => coins5X,
				BlockReward.Coins10X => coins10X,
				BlockReward.Coins25X => coins25X,
				BlockReward.Coins50X => coins50X,
				_ => death
			};
			flashColor = Color.white;
			Height = 1f + (int)reward * 0.25f;
			textMesh.text = reward == BlockReward.Death ? "X" : reward.ToString().Replace("Coins", "");
			blockMeshRenderer.material.SetColor("_BaseColor", baseColor);
		}

		/// <summary>
		/// While flashing, the colour goes from the flash colour back to the block's own over a flash.
		/// </summary>
		private void Update()
		{
			if (!isFlashing) return;
			float t = Mathf.Clamp01((Time.time - flashBeginTimeStamp) / flashSpeed);
			blockMeshRenderer.material.SetColor("_BaseColor", new Color(flashColor.r + (baseColor.r - flashColor.r) * t, flashColor.g + (baseColor.g - flashColor.g) * t, flashColor.b + (baseColor.b - flashColor.b) * t));
		}
	}
}
