using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	// Token: 0x0200012B RID: 299
	public class ModifyEntityAction : EditorAction
	{
		public ModifyEntityAction(EntityRepresentation from, EntityRepresentation to)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Removing first clears the cell, since AddEntity refuses an occupied position. Undo
		/// removes at from's cell, so from and to are expected to share a cell.
		/// </summary>
		protected override void RedoAction()
		{
			EntitiesHandler.Instance.RemoveEntity(this.to.MapLayer, this.to.Position);
			EntitiesHandler.Instance.AddEntity(this.to);
		}

		protected override void UndoAction()
		{
			EntitiesHandler.Instance.RemoveEntity(this.from.MapLayer, this.from.Position);
			EntitiesHandler.Instance.AddEntity(this.from);
		}

		private EntityRepresentation from;

		private EntityRepresentation to;
	}
}
