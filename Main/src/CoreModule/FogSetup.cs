/*
 * Sets the scene's look once, on Awake, from the loaded level type: the sky colours as global
 * shader values, the custom reflection cubemap and the outline colour of the main text material.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

namespace Main.CoreModule
{
	public class FogSetup : MonoBehaviour
	{
		[SerializeField]
		private Color skyTopColor;
		[SerializeField]
		private Color skyBottomColor;
		[SerializeField]
		private Color goldSkyTopColor;
		[SerializeField]
		private Color goldSkyBottomColor;
		[SerializeField]
		[ColorUsage(false, false)]
		private Color mainTextOutlineColor;
		[SerializeField]
		[ColorUsage(false, false)]
		private Color mainTextOutlineGoldLevelColor;
		[SerializeField]
		private Cubemap reflectionsMap;
		[SerializeField]
		private Cubemap reflectionsMapGoldLevel;
		[SerializeField]
		private Material mainTextMaterial;
		
		/// <summary>
		/// The gold level gets its own sky, reflections and text outline.
		/// </summary>
		private void Awake()
		{
			// Any level type other than Gold gets the regular sky, reflections and outline.
			bool goldLevel = AppController.LoadedLevelType == LevelType.Gold;
			Shader.SetGlobalColor("_SkyTopColor", goldLevel ? goldSkyTopColor : skyTopColor);
			Shader.SetGlobalColor("_SkyBottomColor", goldLevel ? goldSkyBottomColor : skyBottomColor);
			RenderSettings.customReflection = goldLevel ? reflectionsMapGoldLevel : reflectionsMap;
			// This changes the material itself, so every text using that material takes the new
			// outline.
			mainTextMaterial.SetColor("_OutlineColor", goldLevel ? mainTextOutlineGoldLevelColor : mainTextOutlineColor);
		}
	}
}
