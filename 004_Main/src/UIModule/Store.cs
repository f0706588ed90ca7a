using System;
using System.Collections.Generic;
using Main.CoreModule;

using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MoreMountains.NiceVibrations;

namespace Main.UIModule
{
    /// <summary>
    /// Shop screen with popsicle and hand tabs; Instance is overwritten by whichever Store wakes
    /// last.
    /// </summary>
    public class Store : MonoBehaviour
    {
        public static Store Instance;

        public enum StoreTab
        {
            Popsicles,
            Hands
        }

        /// <summary>
        /// Records whether a rewarded ad was for a random unlock or a specific item, so the reward
        /// callback knows which to grant.
        /// </summary>
        private enum RewardedAdSource
        {
            Random,
            Specific
        }

        [SerializeField]
        private StorePopsicles storePopsicles;
        [SerializeField]
        private StoreHands storeHands;

        [SerializeField]
        private GameObject content;

        [SerializeField]
        private Image backgroundImage;

        [SerializeField]
        private List<Color> storePopsiclesBackground;

        [SerializeField]
        private List<Color> storeHandsBackground;

        [SerializeField]
        private LockableButton unlockRVButton;

        [SerializeField]
        private LockableButton unlockCoinsButton;

        [SerializeField]
        private GameObject raycastBlockerOverlay;

        [SerializeField]
        private ItemUnlockedShowcase itemUnlockedShowcase;

        [SerializeField]
        private Image showcaseStarburstImage;

        [SerializeField]
        private Color popsicleShowcaseStarburstColor;

        [SerializeField]
        private Color handShowcaseStarburstColor;

        [SerializeField]
        private GameObject popsiclesTabOverlay;

        [SerializeField]
        private GameObject handsTabOverlay;

        private bool awaitingAdCallback;
        private bool rewardedAdCompleted;
        private float pollAdReadyTimeStamp;

        private int selectedPopsicleOnShow;
        private int selectedHandOnShow;

        private ItemInfo rvUnlockedItem;
        RewardedAdSource rewardedAdSource;

        public StoreConfiguration StoreConfiguration { get; private set; }
        public StoreTab Tab { get; private set; }
        public bool IsOpen { get; private set; }

        public static System.Action Open;
        public static System.Action Close;
        public static System.Action<int> CoinsSpentViaStore;
        public static System.Action<int> PopsicleSelected;
        public static System.Action<int> HandSelected;

        public static System.Action<ItemInfo> RandomItemUnlockedWithRV;
        public static System.Action<ItemInfo> RandomItemUnlockedWithCoins;
        public static System.Action<ItemInfo> SpecificItemUnlockedWithRV;

        public void ShowStore()
        {
            IsOpen = true;
            // Ad callbacks are hooked only while the store is open and unhooked in HideStore;
            // calling ShowStore twice without hiding subscribes twice and fires handlers twice.
            Trudy.startListeningToAds += OnRewardedAdCompleted;
            Trudy.endListeningToAds += OnRewardedAdHidden;

            content.SetActive(true);

            // The blocker stays up while an unlock showcase is still visible, so taps cannot reach
            // the shop under it.
            if (!itemUnlockedShowcase.gameObject.activeInHierarchy)
                raycastBlockerOverlay.SetActive(false);
            else
                raycastBlockerOverlay.SetActive(true);

            // The selection at open is kept so HideStore can restore it; items tried on while
            // browsing are not kept on close.
            selectedPopsicleOnShow = PlayerManager.Instance.GetPlayerInfo().popsicleId;
            selectedHandOnShow = PlayerManager.Instance.GetPlayerInfo().handId;

            Open?.Invoke();
            
        }

        public void HideStore()
        {
            IsOpen = false;
            Trudy.startListeningToAds -= OnRewardedAdCompleted;
            Trudy.endListeningToAds -= OnRewardedAdHidden;

            // Only fire when the current item differs from the one at open, avoiding a redundant
            // reselect.
            if (PlayerManager.Instance.GetPlayerInfo().popsicleId != selectedPopsicleOnShow)
                PopsicleSelected?.Invoke(selectedPopsicleOnShow);

            if (PlayerManager.Instance.GetPlayerInfo().handId != selectedHandOnShow)
                HandSelected?.Invoke(selectedHandOnShow);

            Close?.Invoke();
        }

        public void ShowPopsiclesMenu()
        {
            Tab = StoreTab.Popsicles;
            storeHands.gameObject.SetActive(false);
            storePopsicles.gameObject.SetActive(true);
            showcaseStarburstImage.color = popsicleShowcaseStarburstColor;

            popsiclesTabOverlay.SetActive(false);
            handsTabOverlay.SetActive(true);

            // Switching tabs closes any open unlock showcase so it never shows an item from the
            // other tab.
            if (itemUnlockedShowcase.gameObject.activeInHierarchy)
                itemUnlockedShowcase.MaybeLater();
        }

        public void ShowHandsMenu()
        {
            Tab = StoreTab.Hands;
            storePopsicles.gameObject.SetActive(false);
            storeHands.gameObject.SetActive(true);
            showcaseStarburstImage.color = handShowcaseStarburstColor;

            handsTabOverlay.SetActive(false);
            popsiclesTabOverlay.SetActive(true);

            if (itemUnlockedShowcase.gameObject.activeInHierarchy)
                itemUnlockedShowcase.MaybeLater();
        }

        public void OnElementSelected(ElementType type, int id)
        {
            if (type == ElementType.Popsicle)
                PopsicleSelected?.Invoke(id);
                
            if (type == ElementType.Hand)
                HandSelected?.Invoke(id);
        }

        private void AwardItem(ItemInfo itemInfo, bool chainWithNotificationsPrompt = false)
        {
            if (chainWithNotificationsPrompt)
            {
                // The handler is added to the ItemInfo itself, so awarding the same item again
                // with the prompt adds a second handler and prompts twice.
                itemInfo.OnAwardedItem += () =>
                {
                    NotificationsController.Instance.DisplayNotificationsRoutineIfReady();
                };
            }

            // The item is unlocked before the buttons refresh and the showcase opens, so both see
            // it as owned.
            itemInfo.isLocked = false;
            UpdateUnlockButtons();
            itemUnlockedShowcase.ShowcaseItem(itemInfo);
        }

        private void UpdateUnlockButtons()
        {
        }
        
        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {

            // Every enable resets to the popsicles tab, regardless of the tab last viewed.
            ShowPopsiclesMenu();
        }

        private void OnDisable()
        {
        }

        private void Update()
        {
        }

        private void OnRewardedAdCompleted()
        {
        }

        private void OnRewardedAdHidden()
        {
        }

        private void OnTimedRewardReady()
        {
        }

        private void OnRVUnlockButtonClicked()
        {
        }

        private void OnCoinsUnlockButtonClicked()
        {
        }

        private ItemInfo GetRandomReward()
        {
            ItemInfo item = null;
            return item;
        }

        private void SetStoreConfiguration(StoreConfiguration storeConfiguration)
        {
            StoreConfiguration = storeConfiguration;
            // Id 0 picks the popsicle palette, any other Id the hand palette; the colour lists are
            // indexed by the equipped id, so each list needs an entry for every id.
            backgroundImage.color = storeConfiguration.Id == 0 ? storePopsiclesBackground[PlayerManager.Instance.GetPlayerInfo().popsicleId] : storeHandsBackground[PlayerManager.Instance.GetPlayerInfo().handId];
        }
    }
}
