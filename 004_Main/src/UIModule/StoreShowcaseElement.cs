using Main.CoreModule;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
	/// <summary>
	/// One cell in a showcase; the Inspector-set type and the id passed to Setup together pick the
	/// item it shows.
	/// </summary>
	public class StoreShowcaseElement : MonoBehaviour
	{
		public void Setup(ElementType type, int id)
		{
		}

		public void SelectElement()
		{
		}

		public void SetBackground(ShowcaseBackground background)
		{
		}

		/// <summary>
		/// Takes an ItemType, while the stored type field is an ElementType.
		/// </summary>
		private bool IsLockedBehindRV(ItemType itemType, int itemID)
		{
		    return default(bool);
		}

		[SerializeField]
		private Material showcaseEnabledMaterial;

		[SerializeField]
		private Material showcaseDisabledMaterial;

		[SerializeField]
		private Sprite backgroundSelectedSprite;

		[SerializeField]
		private Sprite backgroundUnlockedSprite;

		[SerializeField]
		private Sprite backgroundLockedSprite;

		/// <summary>
		/// The four background sprites are separate Inspector references, so each one must be
		/// assigned for its state to show.
		/// </summary>
		[SerializeField]
		private Sprite backgroundLockedBehindRVSprite;

		[SerializeField]
		private Image backgroundImage;

		[SerializeField]
		private Image showcasedElementImage;

		[SerializeField]
		private GameObject rvOverlayAdReadyObject;

		[SerializeField]
		private GameObject rvOverlayAdNotReadyObject;

		[SerializeField]
		private ElementType type;

		/// <summary>
		/// Not serialized, unlike type, so it holds zero until Setup runs.
		/// </summary>
		private int id;
	}
}
