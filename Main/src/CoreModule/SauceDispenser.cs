/*
 * Dispenser entity that pours one sauce on each popsicle passing through its trigger. The sauce
 * arrives in the level's flex data as its enum value and is packed back out the same way.
 * Unpacking also paints the dispenser in the sauce's colour and writes its name on the label. The
 * static name and colour lookups map each Sauce to a fixed string and Color32, with Silver as the
 * fallback for any value not listed.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Main.CoreModule
{
	public class SauceDispenser : Entity
	{
		/// <summary>
		/// Each getter builds a new Color32 on every read, and every alpha is 255, so each colour
		/// is fully opaque.
		/// </summary>
		public static Color32 ChocolateColor => new Color32(157, 84, 28, 255);
		public static Color32 RaspberrySauceColor => new Color32(233, 17, 51, 255);
		public static Color32 CaramelColor => new Color32(227, 105, 45, 255);
		public static Color32 SugarLimeColor => new Color32(102, 255, 0, 255);
		public static Color32 SourCherriesColor => new Color32(156, 16, 17, 255);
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

		/// <summary>
		/// Set only by UnpackFlexData; until then it holds the default value of Sauce, which
		/// OnTriggerEnter would still pass on.
		/// </summary>
		private Sauce sauce;

		public override List<int> PackFlexData()
		{
			return new List<int> { (int)sauce };
		}

		/// <summary>
		/// The sauce from the level, shown in its colour and named on the label.
		/// </summary>
		public override void UnpackFlexData(List<int> flexData)
		{
			// Reads only the first entry, so an empty list throws; any int is cast without a range
			// check.
			sauce = (Sauce)flexData[0];
			sauceMeshRenderer.material.SetColor("_BaseColor", GetSauceColor(sauce));
			textMesh.text = GetSauceName(sauce);
		}

		/// <summary>
		/// Each sauce has its own ID, its place in the list of sauces.
		/// </summary>
		public static int GetColorID(Sauce sauce)
		{
			return (int)sauce;
		}
		public static string GetSauceName(Sauce sauce)
		{
			return sauce switch
			{
				Sauce.Chocolate => "CHOCOLATE",
				Sauce.RaspberrySauce => "RASPBERRY",
				Sauce.Caramel => "CARAMEL",
				Sauce.SugarLime => "SUGAR LIME",
				Sauce.SourCherries => "SOUR CHERRIES",
				Sauce.DarkChocolate => "DARK CHOCOLATE",
				Sauce.OrangeAvalanche => "ORANGE AVALANCHE",
				Sauce.BlueRaspberry => "BLUE RASPBERRY",
				Sauce.WhiteChocolate => "WHITE CHOCOLATE",
				Sauce.Grapes => "GRAPES",
				Sauce.Gold => "GOLD",
				Sauce.PinkGold => "PINK GOLD",
				_ => "SILVER"
			};
		}
		/// <summary>
		/// Lists the same members in the same order as GetSauceName, with Silver again as the
		/// fallback.
		/// </summary>
		public static Color32 GetSauceColor(Sauce sauce)
		{
			return sauce switch
			{
				Sauce.Chocolate => ChocolateColor,
				Sauce.RaspberrySauce => RaspberrySauceColor,
				Sauce.Caramel => CaramelColor,
				Sauce.SugarLime => SugarLimeColor,
				Sauce.SourCherries => SourCherriesColor,
				Sauce.DarkChocolate => DarkChocolateColor,
				Sauce.OrangeAvalanche => OrangeAvalancheColor,
				Sauce.BlueRaspberry => BlueRaspberryColor,
				Sauce.WhiteChocolate => WhiteChocolateColor,
				Sauce.Grapes => GrapesColor,
				Sauce.Gold => GoldColor,
				Sauce.PinkGold => PinkGoldColor,
				_ => SilverColor
			};
		}

		private void OnTriggerEnter(Collider other)
		{
			// Every entry into the trigger adds the sauce again; nothing here limits it to once
			// per popsicle.
			if (other.TryGetComponent(out Popsicle popsicle))
			{
				popsicle.AddSauce(sauce);
			}
		}
	}
}
