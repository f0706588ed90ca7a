using System.Collections;
using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// Shows the cash balance, counting the displayed figure toward the real balance.
    /// </summary>
    public class Money : MonoBehaviour
    {
        public static Money Instance;
        public static System.Action CountDisplayedUpdated = delegate { };

        public Vector3 IconPosition => iconTransform.position;

        [SerializeField]
        private GameObject content;
        [SerializeField]
        private RectTransform iconTransform;
        TextMeshProUGUI textMesh;

        int moneyCountDisplayed;

        void Awake()
        {
        }

        void Start()
        {
            textMesh = GetComponentInChildren<TextMeshProUGUI>();
            textMesh.text = GetFormattedMoneyString();
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }

        /// <summary>
        /// Only cash transfers update this counter.
        /// </summary>
        void OnTransferComplete(int value)
        {
            if (PlayerInventory.CurrentTransferType != Attribute.CurrencyType.Cash)
                return;

            // Stops any running count before starting a new one so two loops never write the text
            // together.
            StopAllCoroutines();
            StartCoroutine(AnimateCounterRoutine());
        }

        void OnGameStateUpdated(GameState gameState)
        {
        }

        void OnCoinsSpentViaStore(int value)
        {
            StopAllCoroutines();
            StartCoroutine(AnimateCounterRoutine());
        }

        void OnUpgradePurchased(UpgradePurchaseTransaction transaction)
        {
            StopAllCoroutines();
            StartCoroutine(AnimateCounterRoutine());
        }

        void OnOfflineEarningsCollected()
        {
            StopAllCoroutines();
            StartCoroutine(AnimateCounterRoutine());
        }

        IEnumerator AnimateCounterRoutine()
        {
            // Loops until the displayed value equals the cash balance, refreshing text and
            // notifying listeners every 0.01 s.
            while (PlayerInventory.GetCurrencyBalance(Attribute.CurrencyType.Cash) != moneyCountDisplayed)
            {
                textMesh.text = GetFormattedMoneyString();

                CountDisplayedUpdated?.Invoke();

                yield return new WaitForSeconds(0.01f);
            }
        }

        string GetFormattedMoneyString()
        {
            // Formats the displayed count rather than the live balance, so the text lags until the
            // counter catches up.
            return Utilities.FormatIntToReadableWithDecimals(moneyCountDisplayed);
        }
    }
}
