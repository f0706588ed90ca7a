namespace Main.CoreModule
{
    /// <summary>
    /// A sauce that a dispenser or a dipping pool puts on popsicles, one for each colour
    /// SauceDispenser declares.
    /// </summary>
    public enum Sauce
    {
        Chocolate,
        RaspberrySauce,
        Caramel,
        SugarLime,
        SourCherries,
        DarkChocolate,
        OrangeAvalanche,
        BlueRaspberry,
        WhiteChocolate,
        Grapes,
        Gold,
        PinkGold,
        Silver,
    }
}
