/*
 * OnGateOpened activates the object, scales it from zero to 0.9 and then to 1.25 over 0.1 s each,
 * and deactivates it. While it is active, Update pins its local position and rotation every frame,
 * overriding any other movement.
 */
using System.Collections;
using Main.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

namespace Main.UIModule
{
	public class Perfect : MonoBehaviour
	{
		[SerializeField]
		private CanvasGroup canvasGroup;
		[SerializeField]
		private TextMeshProUGUI textMesh;
		
		private void Awake()
		{
			Assert.IsNotNull(this.canvasGroup);
			Assert.IsNotNull(this.textMesh);
		}

		private void OnEnable()
		{
		}
		
		private void OnDisable()
		{
			
		}

		private void OnGateOpened()
		{
			this.gameObject.SetActive(true);
			this.transform.localScale = Vector3.zero;
			this.StartCoroutine(this.AnimatePerfectRoutine());
		}

		private void Update()
		{
			this.transform.localPosition = new Vector3(0.2f, 0.2f, -0.4f);
			this.transform.localRotation = Quaternion.Euler(16f, -210f, 0f);
		}

		private IEnumerator AnimatePerfectRoutine()
		{
			yield return this.transform.ScaleTo(Vector3.one * 0.9f, 0.1f);
			yield return this.transform.ScaleTo(Vector3.one * 1.25f, 0.1f);
			
			this.gameObject.SetActive(false);
		}
	}
}
