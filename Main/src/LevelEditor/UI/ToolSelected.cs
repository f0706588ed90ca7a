/*
 * A label that shows the name of the current tool, updated from the LevelEditor's static
 * ToolSelected and ToolToggled actions while the object is enabled.
 */
using UnityEngine;
using TMPro;
using Main.LevelEditor;

namespace Main.LevelEditor.UI {
	[Il2CppDummyDll.TokenAttribute(Token = "0x200015E")]
	public class ToolSelected : MonoBehaviour {
		[Il2CppDummyDll.TokenAttribute(Token = "0x4000753")]
		[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
		private TextMeshProUGUI textMesh;

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000915")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x674F34", Offset = "0x674F34", VA = "0x674F34")]
		private void Awake() {
			// Cached in Awake, which Unity runs before OnEnable, so the handlers find the text
			// component once subscribed. The component must sit on the same object.
			textMesh = GetComponent<TextMeshProUGUI>();
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000916")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x674F9C", Offset = "0x674F9C", VA = "0x674F9C")]
		private void OnEnable() {
			// Subscribing in OnEnable and removing in OnDisable keeps a disabled or destroyed
			// label off the shared static actions.
			LevelEditor.ToolSelected += OnToolSelected;
			LevelEditor.ToolToggled += OnToolToggled;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000917")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x675150", Offset = "0x675150", VA = "0x675150")]
		private void OnDisable() {
			LevelEditor.ToolSelected -= OnToolSelected;
			LevelEditor.ToolToggled -= OnToolToggled;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000918")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x675304", Offset = "0x675304", VA = "0x675304")]
		private void OnToolSelected(Tool tool) {
			textMesh.text = tool.Name;
		}

		[Il2CppDummyDll.TokenAttribute(Token = "0x6000919")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x67542C", Offset = "0x67542C", VA = "0x67542C")]
		private void OnToolToggled(Tool tool) {
			// A toggle keeps the same tool but still rewrites the label with its Name.
			textMesh.text = tool.Name;
		}
	}
}
