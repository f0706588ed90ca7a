/*
 * Adds up the level's earnings as popsicles are sold and broadcasts the running total after each
 * sale. When the end-of-level sequence begins, it sends the rounded total to the money transfer.
 */
using Main.Managers;
using Main.UIModule;
using UnityEngine;

namespace Main.CoreModule
{
    public class MoneyTracker : MonoBehaviour
    {
        public static MoneyTracker Instance;
        public static System.Action<float> MoneyEarnedUpdated;

        /// <summary>
        /// This is the unrounded total. MoneyEarned rounds it to the nearest int only when read.
        /// </summary>
        private float moneyEarned;

        public int MoneyEarned => Mathf.RoundToInt(moneyEarned);

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            // These subscriptions pair with the removals in OnDisable, so a disabled tracker stops
            // counting sales.
            Player.PopsicleSold += OnPopsicleSold;
            EndOfLevelManager.OnEolSequenceBegin += OnEolSequenceBegin;
        }

        private void OnDisable()
        {
            Player.PopsicleSold -= OnPopsicleSold;
            EndOfLevelManager.OnEolSequenceBegin -= OnEolSequenceBegin;
        }

        /// <summary>
        /// The level's earnings fly to the counter and reach the balance.
        /// </summary>
        private void OnEolSequenceBegin()
        {
            MoneyTransfer.Instance.TransferMoney(MoneyEarned, MoneyTransferSource.Game);
        }

        private void OnCoinCollected()
        {
        }

        private void OnPopsicleSold(Popsicle popsicle, int multiplier)
        {
            // A sale adds the popsicle's money times the multiplier, for example 5 at ×3 adds 15.
            // Listeners get the float total, not the rounded one.
            moneyEarned += popsicle.Setting.Money * multiplier;
            MoneyEarnedUpdated?.Invoke(moneyEarned);
        }
    }
}
