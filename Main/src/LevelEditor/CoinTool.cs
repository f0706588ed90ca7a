/*
 * Works as a level-editor tool for the coin entity, listed under stack collectables. Awake sets
 * the shared entity-modification mode to DEFAULT and does not refresh the box info panel. The
 * click, drag and delete handlers are empty, so the tool places, moves and removes nothing.
 */
using Main.CoreModule;
using Main.StartModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

namespace Main.LevelEditor
{
	public class CoinTool : Tool
	{
		#region Fields

		private System.Type type;
		private Entity selectedEntity;

		#endregion

		public override string Name => "Stack Collectable/Coin";

		private int ID => (int) EntityID.Coin;
		private Vector2Int DefaultGridSize { get; set; }

		#region Methods

		private void Awake()
		{
			MainUI.SelectedEntityModification = EntityModificationMode.DEFAULT;
		}

		public override void OnGridClick(Vector2Int position)
		{
		}

		public override void OnGridDragBegin(Vector2Int position)
		{
		}

		public override void OnGridDrag(Vector2Int from, Vector2Int to)
		{
		}

		public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
		{
		}

		public override void OnDelete()
		{
		}

		#endregion
	}
}
