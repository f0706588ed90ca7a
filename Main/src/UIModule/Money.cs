/*
 * Shows the player's cash balance and animates it toward the real balance after cash transfers,
 * store spending, upgrade purchases and offline earnings. The displayed count is held apart from
 * the inventory and synced without animation at each level intro. Each change restarts a single
 * counter coroutine that raises CountDisplayedUpdated on every step. Instance and IconPosition
 * expose the most recently awakened counter and the world position of its icon.
 */
using System.Collections;
using Main.CoreModule;
using TMPro;
using UnityEngine;

namespace Main.UIModule
{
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

        /// <summary>
        /// The value currently on screen, which lags the cash balance while the counter runs.
        /// </summary>
        int moneyCountDisplayed;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            textMesh = GetComponentInChildren<TextMeshProUGUI>();
            textMesh.text = GetFormattedMoneyString();
        }

        void OnEnable()
        {
            MoneyTransfer.TransferComplete += OnTransferComplete;
            GameController.StateUpdated += OnGameStateUpdated;
            Store.CoinsSpentViaStore += OnCoinsSpentViaStore;
            Upgrades.UpgradePurchased += OnUpgradePurchased;
            OfflineEarnings.OfflineEarningsCollected += OnOfflineEarningsCollected;
        }

        void OnDisable()
        {
            MoneyTransfer.TransferComplete -= OnTransferComplete;
            GameController.StateUpdated -= OnGameStateUpdated;
            Store.CoinsSpentViaStore -= OnCoinsSpentViaStore;
            Upgrades.UpgradePurchased -= OnUpgradePurchased;
            OfflineEarnings.OfflineEarningsCollected -= OnOfflineEarningsCollected;
        }

        void OnTransferComplete(int value)
        {
            if (PlayerInventory.CurrentTransferType != Attribute.CurrencyType.Cash)
                return;

            // Stopping coroutines first keeps one counter running, since two would both step the
            // same displayed value.
            StopAllCoroutines();
            StartCoroutine(AnimateCounterRoutine());
        }

        /// <summary>
        /// A level opens on the balance as it stands; only later changes count up.
        /// </summary>
        void OnGameStateUpdated(GameState gameState)
        {
            if (gameState == GameState.LevelIntro)
            {
                moneyCountDisplayed = PlayerInventory.GetCurrencyBalance(Attribute.CurrencyType.Cash);
            }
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
            // Steps the displayed value a tenth of the gap (at least one) toward the cash balance
            // until they match, refreshing text and notifying listeners every 0.01 s.
            while (PlayerInventory.GetCurrencyBalance(Attribute.CurrencyType.Cash) != moneyCountDisplayed)
            {
                int gap = PlayerInventory.GetCurrencyBalance(Attribute.CurrencyType.Cash) - moneyCountDisplayed;
                // A step never overshoots the balance: a gap of 95 moves 10, a gap of 5 moves 1, a
                // gap of 1 moves 1 and a gap of -25 moves -3, so the loop lands exactly on the
                // balance.
                moneyCountDisplayed += gap / 10 + System.Math.Sign(gap);
                textMesh.text = GetFormattedMoneyString();

                CountDisplayedUpdated?.Invoke();

                // A 0.01 s wait is shorter than most frames, so in practice the counter steps
                // about once per frame.
                yield return new WaitForSeconds(0.01f);
            }
        }

        string GetFormattedMoneyString()
        {
            return Utilities.FormatIntToReadableWithDecimals(moneyCountDisplayed);
        }
    }
}
