namespace Main.CoreModule
{
    /// <summary>
    /// A pose of the player's hand.
    /// </summary>
    public enum HandStance
    {
    }
}
