using Main.ConfigModule;
using Main.CoreModule;
using LionStudios.Suite.Analytics;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    /// <summary>
    /// Popup shown after an item unlock. Both buttons close it, then either chain to the
    /// notification prompt or log an analytics event.
    /// </summary>
    public class ItemUnlockedShowcase : MonoBehaviour
    {
        #region Private serialized fields

        [SerializeField] private GameObject content = null;
        [SerializeField] private TextMeshProUGUI itemUnlockedTextMeshOutline = null;
        [SerializeField] private TextMeshProUGUI itemUnlockedTextMesh = null;
        [SerializeField] private GameObject buttonsContent = null;
        [SerializeField] private Transform tryItButton = null;
        [SerializeField] private TextMeshProUGUI skipTextMesh = null;

        #endregion

        #region Private fields

        private bool chainWithNotificationsPrompt = false;
        private ItemInfo item = null;

        #endregion

        public ShowcaseInfo ShowcaseInfo { get; } = new ShowcaseInfo();

        #region Public methods

        public void UseIt()
        {
            Hide();
            ItemManager.Instance.SetActiveItem(item);

            // The analytics event is logged only when not chaining; value 1 means the item was
            // used and 2 means it was skipped.
            if (chainWithNotificationsPrompt)
                NotificationManager.Instance?.Show();
            else
                LionAnalytics.GameAnalytics.NewProgressionEvent(LionAnalytics.GAProgressionStatus.Complete, "unlockItem", "", "trialItem", "", 1);
        }

        /// <summary>
        /// Closes the showcase with no analytics event.
        /// </summary>
        public void Hide()
        {
            content.SetActive(false);
            ShowcaseInfo.isVisible = false;
        }

        public void MaybeLater()
        {
            Hide();
            if (chainWithNotificationsPrompt)
                NotificationManager.Instance?.Show();
            else
                LionAnalytics.GameAnalytics.NewProgressionEvent(LionAnalytics.GAProgressionStatus.Complete, "unlockItem", "", "trialItem", "", 2);
        }

        /// <summary>
        /// Must be called before UseIt, because UseIt applies the item stored here.
        /// </summary>
        public void ShowcaseItem(ItemInfo item, bool chainWithNotificationsPrompt = false)
        {
            this.item = item;
            content.SetActive(true);
            ShowcaseInfo.isVisible = true;

            // The coroutine starts before the flag below is set, but its first step does not read
            // that flag.
            StartCoroutine(AnimateTextInRoutine());

            // Needed to make this a seperate bool because the tryIt button is active if the player can claim their item for free,
            // but will not always reward the item with the rewarded ad.
            this.chainWithNotificationsPrompt = chainWithNotificationsPrompt;

            // As part of the Rebel Engine, we've disabled, but left some of the settings menu
            // functionality. Specifically, we've removed the functions of buttons when we want them
            // disabled, but are not quite ready to remove the buttons.
            tryItButton.gameObject.SetActive(false);
            // Chained flows label the skip button "ok", and standalone flows label it "cancel".
            skipTextMesh.text = chainWithNotificationsPrompt ? LionStudios.Localization.Strings.Get("ok") : LionStudios.Localization.Strings.Get("cancel");

            StartCoroutine(AnimateButtonsInRoutine());
        }

        private IEnumerator AnimateTextInRoutine()
        {
            // Both texts are hidden first so the load animation starts from an invisible state.
            itemUnlockedTextMeshOutline.gameObject.SetActive(false);
            itemUnlockedTextMesh.gameObject.SetActive(false);

            itemUnlockedTextMesh.text = LionAnalytics.ABManager.GetString("ITEM_UNLOCKED_TEXT");
            itemUnlockedTextMeshOutline.text = itemUnlockedTextMesh.text;

            HudManager.Instance.AnimateTextIn(itemUnlockedTextMesh, HudManager.TextAnimation.Load, true);
            HudManager.Instance.AnimateTextIn(itemUnlockedTextMeshOutline, HudManager.TextAnimation.Load, true);
            yield return null;
        }

        private IEnumerator AnimateButtonsInRoutine()
        {
            // Activates one child button per frame, so the buttons appear one after another.
            foreach (Transform thing in buttonsContent.transform)
            {
                thing.gameObject.SetActive(true);

                yield return null;
            }
        }

        #endregion
    }
}
