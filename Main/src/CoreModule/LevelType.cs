namespace Main.CoreModule
{
    /// <summary>
    /// A regular level of the progression, or the bonus gold level.
    /// </summary>
    public enum LevelType
    {
        Normal,
        Gold,
    }
}
