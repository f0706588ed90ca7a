/*
 * Works as a level-editor tool for the alternating flamethrower entity, listed in the Flame group.
 * Awake only sets the shared entity-modification mode to DEFAULT, without a box info refresh. The
 * grid and delete handlers are empty, so the tool does not find, place, move or remove any entity.
 */
using UnityEngine;
using Main.StartModule;
using UI.Popups;
using Main.Helper;
using Main.CoreModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine.UI;
using Main.CoreModule.Placements;
using Main.CoreModule.Placements.Flamethrower;

namespace Main.LevelEditor
{
	public class FlamethrowersAlternatingTool : Tool
	{
		#region Fields

		private System.Type type;
		private Entity selectedEntity;
		private int grabPosition;

		#endregion

		public override string Name => "Flame/Alternating";

		private int ID => (int) EntityID.FlamethrowerAlternating;
		private Vector2Int DefaultGridSize { get; set; }

		#region Methods

		private void Awake()
		{
			// The mode is set through the MainUI type rather than an instance, so the value stays
			// set after this tool's own handlers return.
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
