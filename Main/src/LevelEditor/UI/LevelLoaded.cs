using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.LevelEditor.UI {
	/// <summary>
	/// Names the level open in the editor, once when the object is loaded.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x200015C")]
	public class LevelLoaded : MonoBehaviour {
		[Il2CppDummyDll.TokenAttribute(Token = "0x6000911")]
		[Il2CppDummyDll.AddressAttribute(RVA = "0x636758", Offset = "0x636758", VA = "0x636758")]
		private void Awake() {
			GetComponent<TextMeshProUGUI>().text = "Level " + LevelManager.Level;
		}
	}
}
