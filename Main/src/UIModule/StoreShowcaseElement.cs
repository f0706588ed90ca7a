/*
 * Draws one store cell for a popsicle or a hand and lets the player pick it. Setup records the
 * cell's kind and id and chooses a background from the player's current item and the unlock state.
 * SelectElement reuses those fields to pass an unlocked pick to the store. SetBackground turns a
 * background choice into a sprite, a material and the rewarded-ad overlays.
 */
using Main.CoreModule;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
	public class StoreShowcaseElement : MonoBehaviour
	{
		/// <summary>
		/// The cell shows the item as selected (in use), unlocked or locked; id 0 is the item the
		/// player starts with.
		/// </summary>
		public void Setup(ElementType type, int id)
		{
			// Stored so that later SelectElement calls name the same item; each Setup replaces the
			// serialized type.
			this.type = type;
			this.id = id;
			ItemType itemType = type == ElementType.Popsicle ? ItemType.Popsicle : ItemType.Hand;
			PlayerManager.PlayerInfo playerInfo = PlayerManager.Instance.GetPlayerInfo();
			// The in-use check comes first, so the item in use shows as Selected even though it is
			// also unlocked.
			if ((type == ElementType.Popsicle ? playerInfo.popsicleId : playerInfo.handId) == id)
				SetBackground(ShowcaseBackground.Selected);
			else if (id == 0 || ItemManager.Instance.IsUnlocked(new ItemInfo(itemType, id)))
				SetBackground(ShowcaseBackground.Unlocked);
			else
				SetBackground(IsLockedBehindRV(itemType, id) ? ShowcaseBackground.LockedBehindRV : ShowcaseBackground.Locked);
		}

		/// <summary>
		/// An unlocked item is picked; a locked one stays as it is.
		/// </summary>
		public void SelectElement()
		{
			ItemType itemType = type == ElementType.Popsicle ? ItemType.Popsicle : ItemType.Hand;
			// Id 0 skips the unlock lookup, as in Setup, so the starting item can always be
			// picked.
			if (id != 0 && !ItemManager.Instance.IsUnlocked(new ItemInfo(itemType, id)))
				return;
			// The cell marks only itself as Selected; whatever the store does on this call decides
			// how the other cells change.
			Store.Instance.OnElementSelected(type, id);
			SetBackground(ShowcaseBackground.Selected);
		}

		public void SetBackground(ShowcaseBackground background)
		{
			backgroundImage.sprite = background switch
			{
				ShowcaseBackground.Selected => backgroundSelectedSprite,
				ShowcaseBackground.Unlocked => backgroundUnlockedSprite,
				ShowcaseBackground.Locked => backgroundLockedSprite,
				_ => backgroundLockedBehindRVSprite,
			};
			// Both locked kinds use the disabled material, so a locked item looks greyed whether
			// or not an ad can unlock it.
			bool locked = background == ShowcaseBackground.Locked || background == ShowcaseBackground.LockedBehindRV;
			showcasedElementImage.material = locked ? showcaseDisabledMaterial : showcaseEnabledMaterial;
			// For LockedBehindRV exactly one of the two overlays shows, depending on whether a
			// rewarded ad is ready; for every other background both are hidden.
			rvOverlayAdReadyObject.SetActive(background == ShowcaseBackground.LockedBehindRV && MAXHandler.Instance.IsAdReady(LionStudios.Suite.Ads.LionAdType.Rewarded));
			rvOverlayAdNotReadyObject.SetActive(background == ShowcaseBackground.LockedBehindRV && !MAXHandler.Instance.IsAdReady(LionStudios.Suite.Ads.LionAdType.Rewarded));
		}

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

		private int id;
	}
}
