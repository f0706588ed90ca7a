/*
 * The editor's base view, which maps the C, S and T keys to the camera, selection and trigger
 * button tools. When one of those keys is pressed, it asks the LevelEditor to select the matching
 * tool.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Main.LevelEditor.UI {
	[Il2CppDummyDll.TokenAttribute(Token = "0x200015A")]
	public class BaseView : EditorView {
		[Il2CppDummyDll.TokenAttribute(Token = "0x400072B")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		private Dictionary<KeyCode, Tool> toolsByKeyCode;

		[Il2CppDummyDll.TokenAttribute(Token = "0x17000147")]
		public override string ViewName {
			[Il2CppDummyDll.TokenAttribute(Token = "0x6000909")]
			[Il2CppDummyDll.AddressAttribute(RVA = "0x6031A4", Offset = "0x6031A4", VA = "0x6031A4", Slot = "4")]
			get { return "Base"; }
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600090A")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x6031F0", Offset = "0x6031F0", VA = "0x6031F0")]
		private void Start() {
			// Built in Start, so OnKeyPressed needs Start to have run. Each value is the shared
			// ToolKit instance for that tool type.
			toolsByKeyCode = new Dictionary<KeyCode, Tool> {
				{ KeyCode.C, ToolKit<CameraTool>.Instance },
				{ KeyCode.S, ToolKit<SelectionTool>.Instance },
				{ KeyCode.T, ToolKit<TriggerButtonTool>.Instance },
			};
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600090B")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x6035D8", Offset = "0x6035D8", VA = "0x6035D8", Slot = "6")]
		public override void OnKeyPressed(KeyCode keyCode) {
			// Keys without an entry are ignored.
			if (toolsByKeyCode.TryGetValue(keyCode, out Tool tool)) LevelEditor.Instance.SelectTool(tool);
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x600090C")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x6036D8", Offset = "0x6036D8", VA = "0x6036D8")]
		public BaseView() { }
	}
}
