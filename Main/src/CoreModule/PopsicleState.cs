namespace Main.CoreModule
{
    /// <summary>
    /// Whether a popsicle is still whole or has melted.
    /// </summary>
    public enum PopsicleState
    {
        SOLID,
        MELTED,
    }
}
