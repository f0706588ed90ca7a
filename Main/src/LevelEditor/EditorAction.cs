/*
 * Undo and Redo call subclass hooks; the editor records actions raised via ActionInitialized and
 * fires ActionPerformed after each replay.
 */
using System;
using UnityEngine;

namespace Main.LevelEditor
{
	public abstract class EditorAction
	{
		public static Action<EditorAction> ActionInitialized;

		public static Action<EditorAction> ActionPerformed;

		protected abstract void UndoAction();

		protected abstract void RedoAction();

		public void Undo()
		{
			this.UndoAction();
		}

		public void Redo()
		{
			this.RedoAction();
		}
	}
}
