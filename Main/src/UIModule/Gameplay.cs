using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// The level's earnings as the end-of-level meter offers them.
    /// </summary>
    public class Gameplay
    {
        public static Gameplay Instance { get; } = new Gameplay();

        public int LevelBalance => MoneyTracker.Instance.MoneyEarned;

        /// <summary>
        /// The level's earnings, at the larger of the two multipliers (this game keeps one level
        /// balance), fly from the meter to the cash counter and reach the balance.
        /// </summary>
        public void GrantLevelBalance(float level1Multiplier, float level2Multiplier)
        {
            MoneyTransfer.Instance.TransferMoney(Mathf.RoundToInt(LevelBalance * Mathf.Max(level1Multiplier, level2Multiplier)), MoneyTransferSource.ClaimButtonFromCommitRVFlow);
        }
    }
}
