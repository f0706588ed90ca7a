using UnityEngine;
using Main.StartModule;
using UI.Popups;
using Main.Helper;
using Main.CoreModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine.UI;
using Main.CoreModule.Placements;

namespace Main.LevelEditor
{
	/// <summary>
	/// Tool for the finish line; every event handler is empty, so the grid is left unchanged.
	/// </summary>
	public class FinishLineTool : Tool
	{
		#region Fields

		private System.Type type;
		private Entity selectedEntity;
		private int grabPosition;

		#endregion

		public override string Name => "Finish Line";

		private int ID => (int) EntityID.Finish;
		private Vector2Int DefaultGridSize { get; set; }

		#region Methods

		/// <summary>
		/// Awake runs once per component instance, so the default mode is only forced when the tool
		/// is created, not each time it is chosen.
		/// </summary>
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
