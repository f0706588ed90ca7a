using System;
using Main.CoreModule;

/// <summary>
/// Timers of the game.
/// </summary>
public static class TimeUtils
{
    /// <summary>
    /// A timer starts counting from the given time.
    /// </summary>
    public static void StartTimer(DateTime timeStamp)
    {
        TimedReward.TimerTriggered?.Invoke(timeStamp);
    }
}
