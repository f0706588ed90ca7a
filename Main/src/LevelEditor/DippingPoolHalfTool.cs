using UnityEngine;
using Main.CoreModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine.UI;

namespace Main.LevelEditor
{
	/// <summary>
	/// Tool for the dipping pool half: across the run with its sauce, re-sauced, moved along it,
	/// deleted.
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

		/// <summary>
		/// Selecting the tool again moves on to the next sauce.
		/// </summary>
		public override void OnToolToggled()
		{
			sauce = (sauce + 1) % System.Enum.GetValues(typeof(Sauce)).Length;
		}

		public override void OnToolSelected()
		{
			selectedEntity = null;
		}

		/// <summary>
		/// A click on a row without a pool puts one of the tool's sauce across it; on a pool it gives
		/// it the tool's sauce.
		/// </summary>
		public override void OnGridClick(Vector2Int position)
		{
			selectedEntity = Find(ID, position);
			selectedEntity = selectedEntity == null
				? Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int> { sauce })
				: Modify(selectedEntity, Vector2Int.zero, new System.Collections.Generic.List<int> { sauce });
		}

		public override void OnGridDragBegin(Vector2Int position)
		{
			selectedEntity = Find(ID, position);
			grabPosition = position.y;
		}

		public override void OnGridDrag(Vector2Int from, Vector2Int to)
		{
		}

		/// <summary>
		/// The grabbed entity moves along the run by the rows dragged, where its cells are free.
		/// </summary>
		public override void OnGridDragEnd(Vector2Int from, Vector2Int to)
		{
			if (selectedEntity != null)
				selectedEntity = Modify(selectedEntity, new Vector2Int(0, to.y - grabPosition), null);
		}

		public override void OnDelete()
		{
			if (selectedEntity != null)
				Delete(selectedEntity);
			selectedEntity = null;
		}

		#endregion
	}
}
