using System.Collections.Generic;
using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
	/// <summary>
	/// Each popsicle picker holds its own mesh filter and renderer, assigned in the Inspector,
	/// rather than sharing them with the hand screen.
	/// </summary>
	public class StorePopsicles : MonoBehaviour
	{
		public void CenterShowcase(int popsicleID)
		{
		}

		public void ResetAndShow()
		{
		}

		public void Hide()
		{
		}

		public void ResetMainShowcase()
		{
		}

		private void ShowcasePopsicle(int popsicleID)
		{
		}

		public void ResetShowcaseElementsBackgrounds()
		{
		}

		/// <summary>
		/// Unity runs Awake once, before the first OnEnable and Start, even if the object starts
		/// disabled.
		/// </summary>
		private void Awake()
		{
		}

		private void Update()
		{
		}

		private void UpdateJuiceMap(List<Color> juiceColors, List<float> juiceLevels)
		{
		}

		[SerializeField]
		private GameObject content;

		[SerializeField]
		private StoreShowcaseElementsGroupScroller scroller;

		[SerializeField]
		private List<StoreShowcaseElement> showcaseElements;

		[SerializeField]
		private MeshFilter mainShowcaseMeshFilter;

		[SerializeField]
		private MeshRenderer mainShowcaseMeshRenderer;

		[SerializeField]
		private Transform mainShowcaseRotator;

		[SerializeField]
		private RectTransform showcaseContentTransform;

		/// <summary>
		/// Not serialized, so this texture and its resolution start empty on every load and are
		/// never saved with the scene.
		/// </summary>
		private Texture2D juiceMap;

		private int juiceMapResolution;
	}
}
