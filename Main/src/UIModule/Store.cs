/*
 * Runs the store screen: it opens and closes the store, switches between the popsicle and hand
 * tabs, and unlocks a random locked item of the open tab for coins, a rewarded ad or the free
 * timed reward. Every unlock goes through AwardItem, which unlocks the item via ItemManager,
 * refreshes the unlock buttons and shows the item in the unlock showcase. Button locks are
 * refreshed on open, on award, on reward ready and once a second from Update. Rewarded-ad results
 * arrive through Trudy events hooked only while the store is open, and every unlock is reported on
 * static actions and the LionEventBus.
 */
using LionStudios.Suite.Communication;
using System;
using System.Collections.Generic;
using Main.CoreModule;

using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MoreMountains.NiceVibrations;

namespace Main.UIModule
{
    public class Store : MonoBehaviour
    {
        public static Store Instance;

        public enum StoreTab
        {
            Popsicles,
            Hands
        }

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

        /// <summary>
        /// True from an ad request until the ad is hidden; it gates both ad callbacks and keeps the
        /// raycast blocker up.
        /// </summary>
        private bool awaitingAdCallback;
        /// <summary>
        /// Set only when an awaited ad finishes; read and cleared when the ad is hidden.
        /// </summary>
        private bool rewardedAdCompleted;
        /// <summary>
        /// Time.time of the last button refresh made by Update.
        /// </summary>
        private float pollAdReadyTimeStamp;

        /// <summary>
        /// The selections at open, which HideStore raises again if they changed.
        /// </summary>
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
            // Ad callbacks are hooked only while the store is open and unhooked in HideStore; any
            // hook left by an earlier open is dropped first, so the handlers never fire twice.
            Trudy.RewardedAdCompleted -= OnRewardedAdCompleted;
            Trudy.RewardedAdHidden -= OnRewardedAdHidden;
            Trudy.RewardedAdCompleted += OnRewardedAdCompleted;
            Trudy.RewardedAdHidden += OnRewardedAdHidden;

            content.SetActive(true);
            UpdateUnlockButtons();

            ShowcaseInfo showcaseInfo = itemUnlockedShowcase.ShowcaseInfo;
            // The blocker stays up when the store reopens while an unlock showcase is still
            // visible.
            if (showcaseInfo == null || !showcaseInfo.isVisible)
                raycastBlockerOverlay.SetActive(false);
            else
                raycastBlockerOverlay.SetActive(true);

            selectedPopsicleOnShow = PlayerManager.Instance.GetPlayerInfo().popsicleId;
            selectedHandOnShow = PlayerManager.Instance.GetPlayerInfo().handId;

            Open?.Invoke();
            // The shop-open event is also published on the LionEventBus, with no payload.
            LionEventBus<LionVoidActionData>.Publish(LionInternalDataKeys.SHOP_OPEN_EVENT, default);
            
        }

        public void HideStore()
        {
            IsOpen = false;
            Trudy.RewardedAdCompleted -= OnRewardedAdCompleted;
            Trudy.RewardedAdHidden -= OnRewardedAdHidden;

            // If the player's popsicle or hand differs from the one recorded at open, the recorded
            // id is raised again, so the store closes with the selection it opened with.
            if (PlayerManager.Instance.GetPlayerInfo().popsicleId != selectedPopsicleOnShow)
                PopsicleSelected?.Invoke(selectedPopsicleOnShow);

            if (PlayerManager.Instance.GetPlayerInfo().handId != selectedHandOnShow)
                HandSelected?.Invoke(selectedHandOnShow);

            content.SetActive(false);
            Close?.Invoke();
        }

        public void ShowPopsiclesMenu()
        {
            Tab = StoreTab.Popsicles;
            storeHands.gameObject.SetActive(false);
            storePopsicles.gameObject.SetActive(true);
            showcaseStarburstImage.color = popsicleShowcaseStarburstColor;

            popsiclesTabOverlay.SetActive(false);
            // The overlay covers the tab not shown, leaving only the open tab uncovered.
            handsTabOverlay.SetActive(true);

            // A showcase that is still open is hidden whenever the tab changes.
            if (itemUnlockedShowcase.gameObject.activeInHierarchy)
                itemUnlockedShowcase.Hide();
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
                itemUnlockedShowcase.Hide();
        }

        public void OnElementSelected(ElementType type, int id)
        {
            if (type == ElementType.Popsicle)
                PopsicleSelected?.Invoke(id);
                
            if (type == ElementType.Hand)
                HandSelected?.Invoke(id);
            // Any type other than Popsicle is published under the hand key.
            LionEventBus<int>.Publish(type == ElementType.Popsicle ? LionInternalDataKeys.CUSTOMIZATION_MENU_POPSICLE_SELECTED : LionInternalDataKeys.CUSTOMIZATION_MENU_HAND_SELECTED, id);
        }

        private void AwardItem(ItemInfo itemInfo, bool chainWithNotificationsPrompt = false)
        {
            if (chainWithNotificationsPrompt)
            {
                // The handler is set on the ItemInfo itself, replacing any earlier one, so the
                // prompt shows once.
                itemInfo.OnAwardedItem = () =>
                {
                    NotificationsController.Instance.DisplayNotificationsRoutineIfReady();
                };
            }

            // isLocked is cleared on this ItemInfo as well as through ItemManager, and the buttons
            // are then refreshed before the item is shown.
            itemInfo.isLocked = false;
            ItemManager.Instance.UnlockItem(itemInfo);
            UpdateUnlockButtons();
            itemUnlockedShowcase.ShowcaseItem(itemInfo);
        }

        /// <summary>
        /// With items left to unlock, the coins button needs the cost in coins and the ad button a
        /// rewarded ad or the free timed reward.
        /// </summary>
        private void UpdateUnlockButtons()
        {
            // Only whether the tab still has a locked item matters here; the drawn item is
            // discarded.
            bool itemsLeft = GetRandomReward() != null;
            // Coins equal to the cost are enough; the cost is read from Game on each call.
            unlockCoinsButton.Lock(!itemsLeft || ItemManager.Instance.GetMoney() < Game.ItemUnlockCost);
            // The ad button opens when the timed reward is ready or a rewarded ad is loaded,
            // whatever the coins.
            unlockRVButton.Lock(!itemsLeft || !(TimedReward.Instance.IsRewardReady() || MAXHandler.Instance.IsAdReady(LionStudios.Suite.Ads.LionAdType.Rewarded)));
        }
        
        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {

            // Enabling always lands on the popsicles tab.
            ShowPopsiclesMenu();
            unlockRVButton.Clicked += OnRVUnlockButtonClicked;
            unlockCoinsButton.Clicked += OnCoinsUnlockButtonClicked;
            TimedReward.RewardReady += OnTimedRewardReady;
            ItemManager.Instance.ItemsModifiedEvent += OnItemsModified;
        }

        private void OnDisable()
        {
            unlockRVButton.Clicked -= OnRVUnlockButtonClicked;
            unlockCoinsButton.Clicked -= OnCoinsUnlockButtonClicked;
            TimedReward.RewardReady -= OnTimedRewardReady;
            ItemManager.Instance.ItemsModifiedEvent -= OnItemsModified;
        }

        /// <summary>
        /// Whether an ad is ready is checked once a second, for the ad button. The blocker is up
        /// while an ad is awaited or an unlock is shown.
        /// </summary>
        private void Update()
        {
            // The blocker follows the ad wait and the showcase every frame, overriding what
            // ShowStore set.
            raycastBlockerOverlay.SetActive(awaitingAdCallback || itemUnlockedShowcase.ShowcaseInfo.isVisible);
            // With the stamp at 10.0, the refresh runs on the first frame after 11.0, such as
            // 11.02, and the stamp moves to that time.
            if (Time.time - pollAdReadyTimeStamp > 1f)
            {
                pollAdReadyTimeStamp = Time.time;
                UpdateUnlockButtons();
            }
        }

        private void OnRewardedAdCompleted()
        {
            // Completions of ads not requested by the store are ignored.
            if (awaitingAdCallback)
                rewardedAdCompleted = true;
        }

        /// <summary>
        /// The ad closed having rewarded: a random locked item is unlocked.
        /// </summary>
        private void OnRewardedAdHidden()
        {
            if (!awaitingAdCallback)
                return;
            awaitingAdCallback = false;
            // An ad closed without completion clears the wait and unlocks nothing; the completion
            // must arrive before the hide for an award.
            if (!rewardedAdCompleted)
                return;
            rewardedAdCompleted = false;
            // The item is drawn now, from the tab that is open when the ad closes.
            rvUnlockedItem = GetRandomReward();
            // The RV purchase count rises on this ad path, not on the timed reward path.
            RewardsInfo.RandomItemsPurchasedWithRVCount++;
            RandomItemUnlockedWithRV?.Invoke(rvUnlockedItem);
            LionEventBus<ItemInfo>.Publish(LionInternalDataKeys.STORE_RANDOM_ITEM_UNLOCKED_WITH_RV, rvUnlockedItem);
            AwardItem(rvUnlockedItem);
        }

        private void OnTimedRewardReady()
        {
            UpdateUnlockButtons();
        }

        /// <summary>
        /// The cells of both tabs follow each unlock and pick.
        /// </summary>
        private void OnItemsModified()
        {
            storePopsicles.ResetShowcaseElementsBackgrounds();
            storeHands.ResetShowcaseElementsBackgrounds();
        }

        /// <summary>
        /// The free timed reward unlocks at once; otherwise a rewarded ad is watched for it.
        /// </summary>
        private void OnRVUnlockButtonClicked()
        {
            // A ready timed reward is used first, and no ad is shown.
            if (TimedReward.Instance.IsRewardReady())
            {
                ItemInfo item = GetRandomReward();
                RandomItemUnlockedWithRV?.Invoke(item);
                LionEventBus<ItemInfo>.Publish(LionInternalDataKeys.STORE_RANDOM_ITEM_UNLOCKED_WITH_RV, item);
                AwardItem(item);
                return;
            }
            rewardedAdSource = RewardedAdSource.Random;
            // Set before ShowAd so that the Trudy callbacks for this ad are accepted.
            awaitingAdCallback = true;
            MAXHandler.Instance.ShowAd(LionStudios.Suite.Ads.LionAdType.Rewarded, "store");
        }

        private void OnCoinsUnlockButtonClicked()
        {
            // The item and the cost rest on the button lock set by UpdateUnlockButtons, which
            // requires a locked item and enough coins.
            ItemInfo item = GetRandomReward();
            ItemManager.Instance.AddMoney(-Game.ItemUnlockCost);
            // Coins are taken first, then the count, the spend event and the unlock events are
            // raised, and the award comes last.
            RewardsInfo.RandomItemsPurchasedWithCoinsCount++;
            CoinsSpentViaStore?.Invoke(Game.ItemUnlockCost);
            RandomItemUnlockedWithCoins?.Invoke(item);
            LionEventBus<ItemInfo>.Publish(LionInternalDataKeys.STORE_RANDOM_ITEM_UNLOCKED_WITH_COINS, item);
            AwardItem(item);
        }

        /// <summary>
        /// A locked item of the open tab, picked at random; null when the tab has none left.
        /// </summary>
        private ItemInfo GetRandomReward()
        {
            ItemInfo item = null;
            // The pool follows the open tab: popsicles for the Popsicles tab, hands otherwise.
            List<ItemInfo> locked = Game.GetAllUnlockableItems().FindAll(i => i.isLocked && i.ItemType == (Tab == StoreTab.Popsicles ? ItemType.Popsicle : ItemType.Hand));
            if (locked.Count > 0)
                item = locked[UnityEngine.Random.Range(0, locked.Count)];
            return item;
        }

        private void SetStoreConfiguration(StoreConfiguration storeConfiguration)
        {
            StoreConfiguration = storeConfiguration;
            // Id 0 uses the popsicle color list indexed by the player's popsicleId, and any other
            // id uses the hand list indexed by handId; the id must be within that list, so
            // popsicleId 2 needs at least three colors.
            backgroundImage.color = storeConfiguration.Id == 0 ? storePopsiclesBackground[PlayerManager.Instance.GetPlayerInfo().popsicleId] : storeHandsBackground[PlayerManager.Instance.GetPlayerInfo().handId];
        }
    }
}
