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
		public void CenterShowcase(int handID)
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

		private void ShowcaseHand(int handID)
		{
		}

		public void ResetShowcaseElementsBackgrounds()
		{
		}

		/// <summary>
		/// Unity calls this once per frame while the component is enabled.
		/// </summary>
		private void Update()
		{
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
