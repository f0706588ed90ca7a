/*
 * Shows a floating "+amount" label each time a popsicle step or a mold pickup is reported through
 * static events. Each handler turns the event's transform into two points: a canvas start point,
 * and a world point a little way toward MoneyTransfer.Instance. SpawnMoney then takes a label from
 * the pool, records a Task for it and starts a pop-in and a float. Every frame, Update rewrites
 * each recorded label from the reward table and the label's age, so the number counts up during
 * the first second. A label returns to the pool when its float ends and it is deactivated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Main.CoreModule;
using Main.Extensions;
using Main.Managers;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;

namespace Main.UIModule
{
	public class MoneyForTasks : MonoBehaviour
	{
		/// <summary>
		/// Picks the reward entry in GetTaskValue, and in Update decides whether the label settles
		/// at 1.2 or 1.5 times the value.
		/// </summary>
		private enum TaskType
		{
			CollectMold,
			FillJuice,
			Frozen,
			ToppingAdded,
			SauceAdded,
			FruitsAdded,
			TextureAdded,
		}

		[SerializeField]
		private RectTransform canvasRectTransform;
		/// <summary>
		/// Pool of labels reused across tasks. It must hold at least one, because GetTextMesh
		/// indexes into it when no label is free.
		/// </summary>
		[SerializeField]
		private List<TextMeshProUGUI> textMeshes;
		
		/// <summary>
		/// Holds at most one entry per label, since SpawnMoney drops any older task on the same
		/// label before adding the new one.
		/// </summary>
		private List<Task> tasks = new();

		private void Awake()
		{
			Assert.IsNotNull(this.canvasRectTransform);
			Assert.IsNotNull(this.textMeshes);
		}

		/// <summary>
		/// The events are static, so subscribing here and removing in OnDisable keeps a disabled
		/// component from spawning labels.
		/// </summary>
		private void OnEnable()
		{
			Popsicle.OnJuiceAdded += OnPopsicleFilledWithJuice;
			Popsicle.OnFreezed += OnPopsicleFrozen;
			Popsicle.OnToppingAdded += OnToppingAdded;
			Popsicle.OnSauceAdded += OnSauceAdded;
			Popsicle.OnFruitAdded += OnFruitAdded;
			Popsicle.OnBombTextureAdded += OnBombTextureAdded;
			CollectableMold.Collected += OnMoldCollected;
		}

		private void OnDisable()
		{
			Popsicle.OnJuiceAdded -= OnPopsicleFilledWithJuice;
			Popsicle.OnFreezed -= OnPopsicleFrozen;
			Popsicle.OnToppingAdded -= OnToppingAdded;
			Popsicle.OnSauceAdded -= OnSauceAdded;
			Popsicle.OnFruitAdded -= OnFruitAdded;
			Popsicle.OnBombTextureAdded -= OnBombTextureAdded;
			CollectableMold.Collected -= OnMoldCollected;			
		}

		private void OnPopsicleFilledWithJuice(Popsicle popsicle)
		{
			var (textPosition, spawnPosition) = this.PrepText(popsicle.transform);
			this.SpawnMoney(TaskType.FillJuice, textPosition, spawnPosition);
		}

		private void OnPopsicleFrozen(Popsicle popsicle)
		{
			var (textPosition, spawnPosition) = this.PrepText(popsicle.transform);
			this.SpawnMoney(TaskType.Frozen, textPosition, spawnPosition);
		}

		private void OnToppingAdded(Popsicle popsicle)
		{
			var (textPosition, spawnPosition) = this.PrepText(popsicle.transform);
			this.SpawnMoney(TaskType.ToppingAdded, textPosition, spawnPosition);
		}

		private void OnSauceAdded(Popsicle popsicle)
		{
			var (textPosition, spawnPosition) = this.PrepText(popsicle.transform);
			this.SpawnMoney(TaskType.SauceAdded, textPosition, spawnPosition);
		}

		private void OnMoldCollected(CollectableMold mold)
		{
			var (textPosition, spawnPosition) = this.PrepText(mold.transform);
			this.SpawnMoney(TaskType.CollectMold, textPosition, spawnPosition);
		}

		private void OnFruitAdded(Popsicle popsicle)
		{
			var (textPosition, spawnPosition) = this.PrepText(popsicle.transform);
			this.SpawnMoney(TaskType.FruitsAdded, textPosition, spawnPosition);
		}

		private void OnBombTextureAdded(Popsicle popsicle, Texture2D texture)
		{
			var (textPosition, spawnPosition) = this.PrepText(popsicle.transform);
			this.SpawnMoney(TaskType.TextureAdded, textPosition, spawnPosition);
		}

		/// <summary>
		/// Example: a target at (0,0,0) with MoneyTransfer at (10,20,5) gives sumPosition (10,20,0)
		/// and a spawn position of (0.5,1,0), which is 5% of the way toward it. The canvas point
		/// takes this object's z.
		/// </summary>
		private (Vector3 textPosition, Vector3 spawnPosition) PrepText(Transform target)
		{
			Vector3 textPosition = this.GetCanvasLocalPosition(target.position);
			textPosition.z = this.transform.position.z;

			Vector3 sumPosition = MoneyTransfer.Instance.transform.position;
			sumPosition.z = target.position.z;

			Vector3 toSum = sumPosition - target.position;
			Vector3 spawnPosition = target.position + toSum * 0.05f;

			return (textPosition, spawnPosition);
		}

		/// <summary>
		/// Every task's label is refreshed; tasks are never removed here.
		/// </summary>
		private void Update()
		{
			// Worked count for a value of 10: a label 0.5 s old reads +5; past 1 s, a topping or
			// texture label reads +12 and any other reads +15. MoneyValue is reset to the table
			// value every frame, so the settled figure follows the table and does not compound.
			foreach (Task task in this.tasks)
			{
				float money;
				float deltaTime = Time.time - task.TimeStamp;

				money = deltaTime <= 1f
					? this.GetTaskValue(task.Type) * deltaTime
					: task.Type == TaskType.TextureAdded || task.Type == TaskType.ToppingAdded
						? task.MoneyValue * 1.2f
						: task.MoneyValue * 1.5f;

				task.MoneyValue = this.GetTaskValue(task.Type);
				task.TextMesh.text = this.GetFormattedMoneyString(money);
			}
		}

		private void SpawnMoney(TaskType type, Vector3 textPosition, Vector3 spawnPosition)
		{
			// The label first shows the full value; the next Update replaces it with the
			// counted-up amount, which starts near zero.
			float money = this.GetTaskValue(type);
			
			Task task = new(type,
				this.GetTextMesh(),
				textPosition,
				spawnPosition)
			{
				TimeStamp = Time.time,
				MoneyValue = money
			};
			
			// A label taken again drops the task it showed before.
			this.tasks.RemoveAll(t => t.TextMesh == task.TextMesh);
			this.tasks.Add(task);
			
			task.TextMesh.gameObject.SetActive(true);
			// Scale starts at zero for the pop-in, and a random tilt of up to 15 degrees either
			// way varies each label.
			task.TextMesh.transform.localScale = Vector3.zero;
			task.TextMesh.transform.localRotation = Quaternion.Euler(0f, 0f, 15f * UnityEngine.Random.Range(-1f, 1f));
			task.TextMesh.text = this.GetFormattedMoneyString(money);

			// Both routines run at once: the scale overshoots to 0.6 and settles at 0.5 while the
			// label floats.
			this.StartCoroutine(this.AnimateTextMeshRoutine(task.TextMesh.transform));
			this.StartCoroutine(this.AnimateFloatingTextRoutine(task.TextMesh, textPosition, spawnPosition));
		}

		private float GetTaskValue(TaskType type)
		{
			// Unlisted types give 0.
			return type switch
			{
				TaskType.Frozen => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Frozen,
				TaskType.FillJuice => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Pouring,
				TaskType.ToppingAdded => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Topping,
				TaskType.FruitsAdded => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Fruit,
				TaskType.CollectMold => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Mold,
				TaskType.SauceAdded => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Sauce,
				TaskType.TextureAdded => StableDataBaseManager.Instance.GameData.RewardData.Popsicle.Decorating,
				_ => 0
			};
		}

		/// <summary>
		/// Prefers an inactive label. When all are in use it reuses a random one, and SpawnMoney
		/// then drops that label's previous task.
		/// </summary>
		private TextMeshProUGUI GetTextMesh()
		{
			TextMeshProUGUI textMesh = this.textMeshes.Find(t => !t.gameObject.activeInHierarchy);
			if (!textMesh)
			{
				textMesh = this.textMeshes[UnityEngine.Random.Range(0, this.textMeshes.Count)];
			}
			return textMesh;
		}

		/// <summary>
		/// The main camera gives the screen point, which is mapped into the canvas rect with no
		/// camera, the form Unity uses for a screen-space overlay canvas.
		/// </summary>
		private Vector2 GetCanvasLocalPosition(Vector3 worldPosition)
		{
			Vector2 canvasLocalPoint;

			if (Camera.main.WorldToScreenPoint(worldPosition) is { } screenPosition)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(this.canvasRectTransform, screenPosition, null, out canvasLocalPoint);
				return canvasLocalPoint;
			}

			Debug.LogWarning("[UIText] Failed to convert world position to screen position.");
			return Vector2.zero;
		}

		private IEnumerator AnimateTextMeshRoutine(Transform transform)
		{
			yield return transform.ScaleTo(Vector3.one * 0.6f, 0.15f);
			yield return transform.ScaleTo(Vector3.one * 0.5f, 0.15f);
		}

		/// <summary>
		/// The label starts at the canvas point and moves for 2 seconds toward the spawn point.
		/// Deactivating it afterwards is what hands it back to GetTextMesh.
		/// </summary>
		private IEnumerator AnimateFloatingTextRoutine(TextMeshProUGUI textMesh, Vector3 from, Vector3 to)
		{
			RectTransform rect = textMesh.gameObject.GetComponent<RectTransform>();
			rect.localPosition = from;

			yield return textMesh.transform.MoveTo(target: to, 2.0f, direction: Direction.Up);
            
			textMesh.gameObject.SetActive(false);
		}

		private string GetFormattedMoneyString(float money)
		{
			StringBuilder stringBuilder = new("+");
			stringBuilder.Append(MoneyManager.Instance.Formatter.Format(money));
			
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Ties a label to its task type and start time; Update reads TimeStamp and MoneyValue from
		/// it.
		/// </summary>
		private class Task
		{
			public TaskType Type { get; }
			public TextMeshProUGUI TextMesh { get; }
			public Vector3 TextPosition { get; }
			public Vector3 TextSpawnPosition { get; }
			
			public float TimeStamp;
			public float MoneyValue;

			public Task(TaskType type, TextMeshProUGUI textMesh, Vector3 textPosition,
				Vector3 textSpawnPosition)
			{
				this.Type = type;
				this.TextMesh = textMesh;
				this.TextPosition = textPosition;
				this.TextSpawnPosition = textSpawnPosition;
			}
		}
	}
}
