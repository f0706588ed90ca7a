/*
 * Works as a level-editor tool listed as the bridge trigger receiver and tied to that entity's ID.
 * Its only work is in Awake, which sets the shared entity-modification mode to DEFAULT and then
 * refreshes the box info panel. The selection, toggle, click, drag and delete handlers are empty,
 * so using this tool does not change the level.
 */
using Main.CoreModule;
using Main.CoreModule.Placements;
using Main.StartModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Main.LevelEditor
{
	public class BridgeTriggerReceiverTool : Tool
	{
		#region Fields

		private System.Type type;
		private Entity selectedEntity;
		private int grabPosition;
		private int channel;
		private int populatingIndex;

		#endregion

		public override string Name => "Bridge/Trigger Receiver";

		private int ID => (int) EntityID.BridgeTriggerReceiver;
		private Vector2Int DefaultGridSize { get; set; }

		#region Methods

		public override void OnToolSelected()
		{
		}

		public override void OnToolToggled()
		{
		}

		private void Awake()
		{
			MainUI.SelectedEntityModification = EntityModificationMode.DEFAULT;

			// The refresh comes after the mode is set, so the panel shows DEFAULT.
			UIManager.Instance.BoxInfo.Refresh();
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
