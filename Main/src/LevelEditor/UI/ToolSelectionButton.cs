/*
 * A button that hands a preset tool to the LevelEditor: SetTool stores the tool, and OnClick asks
 * the editor to select it.
 */
using UnityEngine;
using UnityEngine.UI;
using Main.LevelEditor;

namespace Main.LevelEditor.UI {
	[Il2CppDummyDll.TokenAttribute(Token = "0x200015F")]
	public class ToolSelectionButton : MonoBehaviour {
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000754")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		private Tool tool;

		[Il2CppDummyDll.TokenAttribute(Token = "0x600091B")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x67555C", Offset = "0x67555C", VA = "0x67555C")]
		public void OnClick() {
			// Until SetTool has run, tool is null and that null is passed on.
			LevelEditor.Instance.SelectTool(tool);
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600091C")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x6755D4", Offset = "0x6755D4", VA = "0x6755D4")]
		public void SetTool(Tool tool) {
			this.tool = tool;
		}
	}
}
