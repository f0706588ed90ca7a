using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Hears of the game's pieces of work as they end.
    /// </summary>
    public class GameTaskTracker
    {
        public static GameTaskTracker Instance { get; } = new GameTaskTracker();

        public void TaskFinished(GameTask task)
        {
            Debug.Log("Task finished: " + task);
        }
    }
}
