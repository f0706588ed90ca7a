namespace Main.CoreModule
{
    /// <summary>
    /// The runner's states: standing, running, out of popsicles, or coming back to life.
    /// </summary>
    public enum PlayerState
    {
        Waiting,
        Moving,
        Dead,
        REVIVING,
    }
}
