using System;

namespace Main.CoreModule
{
    /// <summary>
    /// The freezer's swap of the running player.
    /// </summary>
    public static class GameEvents
    {
        public static Action PlayerReplaced;
        public static Action PlayerFreezerReleaseStarted;
    }
}
