using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public class ModifyEntityAction : EditorAction
	{
		public ModifyEntityAction(EntityRepresentation from, EntityRepresentation to)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Removing the entity as it stands first clears its cells, since AddEntity refuses an
		/// occupied position.
		/// </summary>
		protected override void RedoAction()
		{
			EntitiesHandler.Instance.RemoveEntity(this.from.MapLayer, this.from.GridPosition);
			EntitiesHandler.Instance.AddEntity(this.to);
		}

		protected override void UndoAction()
		{
			EntitiesHandler.Instance.RemoveEntity(this.to.MapLayer, this.to.GridPosition);
			EntitiesHandler.Instance.AddEntity(this.from);
		}

		private EntityRepresentation from;

		private EntityRepresentation to;
	}
}
