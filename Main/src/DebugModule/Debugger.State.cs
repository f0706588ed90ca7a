/*
 * Debugger's state: an active flag and a TextMeshPro UI text.
 */
using TMPro;

namespace Main.DebugModule
{
	public partial class Debugger
	{
		private bool active;

		private TextMeshProUGUI txt;
	}
}
