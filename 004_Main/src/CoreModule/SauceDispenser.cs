using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
	/// <summary>
	/// Level dispenser that carries one Sauce value, a renderer for the sauce mesh and a text
	/// label.
	/// </summary>
	public class SauceDispenser : Entity
	{
		/// <summary>
		/// Each colour is fully opaque (alpha 255) and is built fresh on every read, so callers
		/// cannot change the shared value.
		/// </summary>
		public static Color32 ChocolateColor => new Color32(157, 84, 28, 255);
		public static Color32 RaspberrySauceColor => new Color32(233, 17, 51, 255);
		public static Color32 CaramelColor => new Color32(227, 105, 45, 255);
		public static Color32 SugarLimeColor => new Color32(102, 255, 0, 255);
		public static Color32 SourCherries => new Color32(156, 16, 17, 255);
		public static Color32 DarkChocolateColor => new Color32(98, 76, 67, 255);
		public static Color32 OrangeAvalancheColor => new Color32(242, 137, 30, 255);
		public static Color32 BlueRaspberryColor => new Color32(120, 190, 230, 255);
		public static Color32 WhiteChocolateColor => new Color32(232, 243, 253, 255);
		public static Color32 GrapesColor => new Color32(168, 58, 136, 255);
		public static Color32 GoldColor => new Color32(255, 215, 0, 255);
		public static Color32 PinkGoldColor => new Color32(255, 175, 204, 255);
		public static Color32 SilverColor => new Color32(192, 192, 192, 255);

		[SerializeField]
		private MeshRenderer sauceMeshRenderer;
		[SerializeField]
		private TextMeshPro textMesh;

		private Sauce sauce;

		/// <summary>
		/// Returns null rather than an empty list, so callers that serialize flex data must accept
		/// null.
		/// </summary>
		public override List<int> PackFlexData()
		{
			return null;
		}

		public override void UnpackFlexData(List<int> flexData)
		{
		}

		/// <summary>
		/// Gives 0 for every sauce as written, so IDs cannot tell sauces apart.
		/// </summary>
		public static int GetColorID(Sauce sauce)
		{
			int result = 0;

			return result;
		}
		public static string GetSauceName(Sauce sauce)
		{
			return null;
		}
		public static Color32 GetSauceColor(Sauce sauce)
		{
			return default;
		}

		private void OnTriggerEnter(Collider other)
		{
		}
	}
}
