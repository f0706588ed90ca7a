namespace Main.UIModule
{
    /// <summary>
    /// A showcase cell's background, one per sprite the cell holds.
    /// </summary>
    public enum ShowcaseBackground
    {
        Selected,
        Unlocked,
        Locked,
        LockedBehindRV,
    }
}
