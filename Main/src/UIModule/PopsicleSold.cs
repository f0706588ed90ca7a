/*
 * On each sale, turns the popsicle toward MoneyTransfer.Instance and shows a pooled "+amount"
 * label for the sale value times the multiplier. The label is placed at the popsicle's screen
 * position, offset by (-45, 100) canvas units. It floats for 1 second toward the popsicle's point,
 * then is put back and hidden. Hiding it returns it to the pool that GetTextMesh draws from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Main.CoreModule;
using Main.Extensions;
using Main.Managers;
using Main.UIModule;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

namespace Main.UIModule
{
	public class PopsicleSold : MonoBehaviour
	{
		[SerializeField]
		private RectTransform canvasRectTransform;
		[SerializeField]
		private List<TextMeshProUGUI> textMeshes;
		
		private void Awake()
		{
			Assert.IsNotNull(this.canvasRectTransform);
			Assert.IsNotNull(this.textMeshes);
		}

		private void OnEnable()
		{
			Player.PopsicleSold += this.OnPopsicleSold;
		}

		private void OnDisable()
		{
			Player.PopsicleSold -= this.OnPopsicleSold;
		}

		private void OnPopsicleSold(Popsicle popsicle, int multiplier)
		{
			// The target shares the popsicle's z, so LookAt keeps the forward axis in the XY
			// plane. The half turn about Y then points the other face at the target.
			Vector3 target = MoneyTransfer.Instance.transform.position;
			
			target.z = popsicle.transform.position.z;
			popsicle.transform.LookAt(target);
			popsicle.transform.Rotate(new Vector3(0f, 180f, 0f));
			
			Vector3 position = this.GetCanvasLocalPosition(popsicle.transform.position);
			position += new Vector3(-45, 100);
			position.z = this.transform.position.z;
			
			TextMeshProUGUI textMesh = this.GetTextMesh();
			textMesh.transform.position = this.canvasRectTransform.TransformPoint(position);
			textMesh.gameObject.SetActive(true);
			// Example: a setting worth 5 sold at multiplier 4 shows "+" followed by the formatted
			// 20.
			textMesh.text = this.GetFormattedMoneyString(popsicle.Setting.Money * multiplier);

			this.StartCoroutine(this.AnimateFloatingTextRoutine(textMesh, popsicle.transform.position));
		}

		private TextMeshProUGUI GetTextMesh()
		{
			// Prefers an inactive label; when all are shown, it reuses a random one even while
			// that label's float is still running.
			TextMeshProUGUI textMesh = this.textMeshes.Find(t => !t.gameObject.activeInHierarchy);
			
			if (!textMesh)
			{
				textMesh = this.textMeshes[UnityEngine.Random.Range(0, this.textMeshes.Count)];
			}
			return textMesh;
		}
		
		private Vector2 GetCanvasLocalPosition(Vector3 worldPosition)
		{
			if (Camera.main.WorldToScreenPoint(worldPosition) is { } screenPosition)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(this.canvasRectTransform, screenPosition, null, out Vector2 canvasLocalPoint);
                
				return canvasLocalPoint;
			}
			
			Debug.LogWarning("[UIText] Failed to convert world position to screen position.");
			return Vector2.zero;
		}

		private IEnumerator AnimateFloatingTextRoutine(TextMeshProUGUI textMesh, Vector3 worldPosition)
		{
			Vector3 startPosition = textMesh.gameObject.transform.position;
			
			Vector3 to = this.canvasRectTransform.TransformPoint(GetCanvasLocalPosition(worldPosition));
            
			yield return textMesh.transform.MoveTo(target: to, 1.0f, direction: Direction.Up);

			// Puts the label back at the point it was placed at before hiding it.
			textMesh.gameObject.transform.position = startPosition;
			textMesh.gameObject.SetActive(false);
		}
		
		private string GetFormattedMoneyString(float money)
		{
			return string.Concat("+", MoneyManager.Instance.Formatter.Format(money));
		}
	}
}
