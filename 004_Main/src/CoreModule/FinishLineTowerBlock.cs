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

		}

		public void StopFlashing()
		{

		}

		private IEnumerator AnimateFlashRoutine(int count)
		{
			yield break;
		}

		public void SetReward(BlockReward reward)
		{

		}

		private void Update()
		{

		}
	}
}
