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
		/// <summary>
		/// The main showcase turns to the item, facing front.
		/// </summary>
		public void CenterShowcase(int popsicleID)
		{
			ShowcasePopsicle(popsicleID);
		}

		public void ResetAndShow()
		{
			content.SetActive(true);
			ResetShowcaseElementsBackgrounds();
			ResetMainShowcase();
		}

		public void Hide()
		{
			content.SetActive(false);
		}

		/// <summary>
		/// The main showcase shows the item in use.
		/// </summary>
		public void ResetMainShowcase()
		{
			ShowcasePopsicle(PlayerManager.Instance.GetPlayerInfo().popsicleId);
		}

		private void ShowcasePopsicle(int popsicleID)
		{
			mainShowcaseRotator.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// Cell i shows item i of the catalogue's popsicles.
		/// </summary>
		public void ResetShowcaseElementsBackgrounds()
		{
			for (int i = 0; i < showcaseElements.Count; i++)
			{
				showcaseElements[i].Setup(ElementType.Popsicle, i);
			}
		}

		/// <summary>
		/// Unity runs Awake once, before the first OnEnable and Start, even if the object starts
		/// disabled.
		/// </summary>
		private void Awake()
		{
			ResetShowcaseElementsBackgrounds();
		}

		/// <summary>
		/// The main showcase turns slowly.
		/// </summary>
		private void Update()
		{
			mainShowcaseRotator.Rotate(new Vector3(0f, 30f * Time.deltaTime, 0f));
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
