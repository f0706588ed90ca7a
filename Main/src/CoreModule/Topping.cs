namespace Main.CoreModule
{
    /// <summary>
    /// A topping that a dispenser sprinkles on popsicles.
    /// </summary>
    public enum Topping
    {
        Sprinkles,
        ChocolateChips,
        Nuts,
    }
}
