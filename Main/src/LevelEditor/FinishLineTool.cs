using UnityEngine;
using Main.CoreModule;
using Main.UIModule;
using MoreMountains.NiceVibrations;
using UnityEngine.UI;

namespace Main.LevelEditor
{
	/// <summary>
	/// Tool for the finish line: across the run, moved along it, deleted.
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

		/// <summary>
		/// A click on a row without a finish line puts one across it; on a finish line it picks it.
		/// </summary>
		public override void OnGridClick(Vector2Int position)
		{
			selectedEntity = Find(ID, position) ?? Place(ID, new Vector2Int(0, position.y), new System.Collections.Generic.List<int>());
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
