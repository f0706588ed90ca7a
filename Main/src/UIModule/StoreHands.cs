using System;
using System.Collections.Generic;
using Main.CoreModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Main.UIModule
{
	/// <summary>
	/// Each hand picker holds its own content root, scroller and element list, all assigned in the
	/// Inspector.
	/// </summary>
	public class StoreHands : MonoBehaviour
	{
		/// <summary>
		/// The main showcase turns to the item, facing front.
		/// </summary>
		public void CenterShowcase(int handID)
		{
			ShowcaseHand(handID);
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
			ShowcaseHand(PlayerManager.Instance.GetPlayerInfo().handId);
		}

		private void ShowcaseHand(int handID)
		{
			mainShowcaseRotator.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// Cell i shows item i of the catalogue's hands.
		/// </summary>
		public void ResetShowcaseElementsBackgrounds()
		{
			for (int i = 0; i < showcaseElements.Count; i++)
			{
				showcaseElements[i].Setup(ElementType.Hand, i);
			}
		}

		/// <summary>
		/// As the popsicles tab, the cells are set up before the tab first shows.
		/// </summary>
		private void Awake()
		{
			ResetShowcaseElementsBackgrounds();
		}

		/// <summary>
		/// Unity calls this once per frame while the component is enabled.
		/// </summary>
		private void Update()
		{
			mainShowcaseRotator.Rotate(new Vector3(0f, 30f * Time.deltaTime, 0f));
		}

		[SerializeField]
		private GameObject content;

		[SerializeField]
		private StoreShowcaseElementsGroupScroller scroller;

		[SerializeField]
		private List<StoreShowcaseElement> showcaseElements;

		[SerializeField]
		private Transform mainShowcaseRotator;

		[SerializeField]
		private Transform mainShowcaseContent;

		[SerializeField]
		private RectTransform showcaseContentTransform;

		/// <summary>
		/// Not serialized, so it starts null and is never saved with the scene or prefab.
		/// </summary>
		private GameObject mainShowcaseObject;
	}
}
