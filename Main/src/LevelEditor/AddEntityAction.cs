/*
 * Undoable editor action that places one entity. Redo adds it from its stored representation
 * through EntitiesHandler, and undo removes whatever is keyed at its layer and origin cell.
 */
using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public class AddEntityAction : EditorAction
	{
		public AddEntityAction(EntityRepresentation entityRepresentation)
		{
			this.entityRepresentation = entityRepresentation;
		}

		protected sealed override void RedoAction()
		{
			EntitiesHandler.Instance.AddEntity(this.entityRepresentation);
		}

		protected sealed override void UndoAction()
		{
			EntitiesHandler.Instance.RemoveEntity(this.entityRepresentation.MapLayer, this.entityRepresentation.GridPosition);
		}

		private readonly EntityRepresentation entityRepresentation;
	}
}
