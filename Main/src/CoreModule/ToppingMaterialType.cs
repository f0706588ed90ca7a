namespace Main.CoreModule
{
    /// <summary>
    /// The two layers of a topping: its pieces and its sauce.
    /// </summary>
    public enum ToppingMaterialType
    {
        MESH,
        SAUCE,
    }
}
