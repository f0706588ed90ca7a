namespace Main.CoreModule
{
    /// <summary>
    /// A sauce that a dispenser or a dipping pool puts on popsicles.
    /// </summary>
    public enum Sauce
    {
    }
}
