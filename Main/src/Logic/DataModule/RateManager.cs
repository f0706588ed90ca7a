using UnityEngine;

namespace Main.Logic.DataModule
{
    /// <summary>
    /// Keeps count of the runs the player lost by its own error.
    /// </summary>
    public class RateManager
    {
        public static RateManager Instance { get; } = new RateManager();

        public int PlayerErrors { get; private set; }

        public void PlayerFailedByPlayerError(string reason)
        {
            PlayerErrors++;
            Debug.Log("Player failed by own error: " + reason);
        }
    }
}
