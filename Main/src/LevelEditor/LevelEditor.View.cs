/*
 * Gives LevelEditor its EditorView, assigned through Unity serialization.
 */
using Main.LevelEditor.UI;
using UnityEngine;

namespace Main.LevelEditor
{
	public partial class LevelEditor
	{
		[SerializeField]
		private EditorView view;
	}
}
