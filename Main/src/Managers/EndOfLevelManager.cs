using System;
using Main.CoreModule;

namespace Main.Managers
{
    /// <summary>
    /// The end-of-level sequence begins when a level is won.
    /// </summary>
    public static class EndOfLevelManager
    {
        public static event Action OnEolSequenceBegin;

        static EndOfLevelManager()
        {
            GameController.StateUpdated += state =>
            {
                if (state == GameState.GameWin)
                {
                    OnEolSequenceBegin?.Invoke();
                }
            };
        }
    }
}
