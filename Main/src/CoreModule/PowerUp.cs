namespace Main.CoreModule
{
    /// <summary>
    /// The power-ups a dispenser can hold.
    /// </summary>
    public enum PowerUp
    {
        Magnet,
        Grow,
    }
}
