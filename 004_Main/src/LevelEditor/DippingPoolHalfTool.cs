using UnityEngine;
using Main.StartModule;
using UI.Popups;
using Main.CoreModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine.UI;
using UnityEngine.Rendering;
using Main.CoreModule.Placements;

namespace Main.LevelEditor
{
	/// <summary>
	/// Tool for the dipping pool half; all grid, toggle and delete handlers are empty.
	/// </summary>
	public class DippingPoolHalfTool : Tool
	{
		#region Fields

		private System.Type type;
		private Entity selectedEntity;
		private EntityModificationMode selectedEntityModification;
		/// <summary>
		/// Starts at -1 while the other tools' grab positions default to 0.
		/// </summary>
		private int grabPosition = -1;
		private int state;
		private int sauce;

		#endregion

		public override string Name => "Dipping Pool/Half";

		private int ID => (int) EntityID.DippingPoolHalf;
		private Vector2Int DefaultGridSize { get; set; }

		#region Methods

		/// <summary>
		/// Sets the mode before refreshing the info box so the box reflects the default mode;
		/// swapping these lines would show the previous tool's mode.
		/// </summary>
		private void Awake()
		{
			MainUI.SelectedEntityModification = EntityModificationMode.DEFAULT;

			UIManager.Instance.BoxInfo.Refresh();
		}

		public override void OnToolToggled()
		{
		}

		public override void OnToolSelected()
		{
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
