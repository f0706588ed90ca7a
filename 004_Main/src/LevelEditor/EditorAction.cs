using System;
using UnityEngine;

namespace Main.LevelEditor
{
	// Token: 0x0200012A RID: 298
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
