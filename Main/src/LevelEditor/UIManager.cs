using Main.UIModule;
using UnityEngine;

namespace Main.LevelEditor
{
	/// <summary>
	/// The editor's panels: the info box tells what a drag does.
	/// </summary>
	public class UIManager
	{
		public static UIManager Instance { get; } = new UIManager();

		public InfoBox BoxInfo { get; } = new InfoBox();

		public class InfoBox
		{
			public void Refresh()
			{
				Debug.Log("Editor: drag mode " + MainUI.SelectedEntityModification);
			}
		}
	}
}
