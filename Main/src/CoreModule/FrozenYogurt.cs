namespace Main.CoreModule
{
    /// <summary>
    /// The flavours of frozen yogurt that can be collected and dispensed.
    /// </summary>
    public enum FrozenYogurt
    {
        Strawberries,
        Berries,
        Mangoes,
    }
}
