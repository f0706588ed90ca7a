using Main.CoreModule;
using UnityEngine;

namespace Main.LevelEditor
{
	public static class Utils
	{
		/// <summary>
		/// Loads the kinds of entity the editor places (Resources/Entities) up front.
		/// </summary>
		public static void LoadResources()
		{
			Resources.LoadAll<EntitySO>("Entities");
		}
	}
}
