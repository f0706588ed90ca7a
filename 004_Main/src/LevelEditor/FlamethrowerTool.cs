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
	/// <summary>
	/// Tool for a single flamethrower; its handlers do nothing with clicks, drags or deletes.
	/// </summary>
	public class FlamethrowerTool : Tool
	{
		#region Fields

		private System.Type type;
		private Entity selectedEntity;
		private int grabPosition;
		private int state;

		#endregion

		public override string Name => "Flame/Single";

		private int ID => (int) EntityID.Flamethrower;
		private Vector2Int DefaultGridSize { get; set; }

		#region Methods

		/// <summary>
		/// Resets the shared modification mode on creation and leaves the info box unrefreshed.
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
