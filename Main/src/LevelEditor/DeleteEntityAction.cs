/*
 * Undoable editor action that deletes one entity. Redo removes what is keyed at its layer and
 * origin cell, and undo adds the entity back from its stored representation.
 */
using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public class DeleteEntityAction : EditorAction
	{
		public DeleteEntityAction(EntityRepresentation entityRepresentation)
		{
			this.entityRepresentation = entityRepresentation;
		}

		protected sealed override void RedoAction()
		{
			EntitiesHandler.Instance.RemoveEntity(this.entityRepresentation.MapLayer, this.entityRepresentation.GridPosition);
		}

		protected sealed override void UndoAction()
		{
			EntitiesHandler.Instance.AddEntity(this.entityRepresentation);
		}

		private readonly EntityRepresentation entityRepresentation;
	}
}
