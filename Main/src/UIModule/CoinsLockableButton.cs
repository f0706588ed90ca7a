/*
 * Lockable button that shows the player's current money, floored to whole currency units, next to
 * a coin image whose width steps with the text's width. Locking picks one of two outline colours
 * and hides an optional notification icon. Enabling subscribes to item changes and refreshes the
 * amount at once, and disabling unsubscribes.
 */
using Main.ConfigModule;
using Main.CoreModule;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Main.UIModule
{
    public class CoinsLockableButton : LockableButton
    {
        [SerializeField] private Color outlineColor = Color.white;
        [SerializeField] private Color outlineColorDisabled;
        [SerializeField] private TextMeshProUGUI costTextMesh = null;
        [SerializeField] private TextMeshProUGUI costTextMeshOutline = null;
        [SerializeField] private Image coinOutlineImage = null;
        [SerializeField] private RectTransform coinRectTransform = null;
        [SerializeField] private GameObject notificationIconObject = null;

        public override void Lock(bool isLocked)
        {
            // Base runs first so content, error text and isLocked are set before the outline is
            // recoloured.
            base.Lock(isLocked);

            // The serialized outline colours stay as set; a lock change picks one of them.
            Color color = isLocked ? outlineColorDisabled : outlineColor;
            coinOutlineImage.color = color;
            costTextMeshOutline.color = color;

            if (notificationIconObject != null)
                notificationIconObject.SetActive(!isLocked);
        }

        protected override void OnEnable()
        {
            // base.OnEnable calls the virtual Lock, so the override above already runs here with
            // the serialized lock state.
            base.OnEnable();

            if (notificationIconObject != null)
                notificationIconObject.SetActive(!isLocked);

            ItemManager.Instance.ItemsModifiedEvent += OnItemsModified;

            if (costTextMeshOutline != null)
                costTextMeshOutline.text = costTextMesh.text;

            // Refresh now rather than waiting for the first ItemsModifiedEvent, so the label is
            // right as soon as the button appears.
            OnItemsModified();
        }

        private void OnDisable()
        {
            ItemManager.Instance.ItemsModifiedEvent -= OnItemsModified;
        }

        private void OnItemsModified()
        {
            int money = ItemManager.Instance.GetMoney();

            string s = GetFormattedMoneyString(money);

            if (costTextMesh != null)
                costTextMesh.text = s;
            if (costTextMeshOutline != null)
                costTextMeshOutline.text = s;

            // Resize coins.
            float magnitude = costTextMesh.textBounds.size.x;
            // The checks run in order and later ones overwrite earlier sizes: text 100 wide gets
            // 28 and then 32, so it ends at 32; 64 or less gives 24 and above 130 gives 36.
            if (magnitude <= 64.0f)
                coinRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 24.0f);
            if (magnitude > 64.0f)
                coinRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 28.0f);
            if (magnitude > 95.0f)
                coinRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 32.0f);
            if (magnitude > 130.0f)
                coinRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 36.0f);
        }

        /// <summary>
        /// Money is taken as hundredths; flooring before the C0 format stops rounding up, so 9999
        /// shows 99, not 100.
        /// </summary>
        private string GetFormattedMoneyString(int money)
        {
            // The whole units only, written the locale's way, e.g. 9999 gives "$99" (and "99 €"
            // where the symbol follows the amount).
            return decimal.Floor((decimal)(money) / 100).ToString("C0", CultureInfo.GetCultureInfo(LocaleSettings.Instance.Locale));
        }
    }
}
