namespace Main.CoreModule
{
    /// <summary>
    /// A fruit's model; the value is its index in the popsicle's list of fruit objects.
    /// </summary>
    public enum ObjectType
    {
        Mango,
        Cherry,
        RaspberryBig,
        Blueberry,
        Banana,
        StrawberryHalf,
        Peach,
        Lemon,
        PassionFruitHalf,
        StrawberryBig,
        Kiwi,
        Avocado,
        DragonFruitHalf,
        Orange,
        Apple,
        Grape,
        Pineapple,
        SwedishBerry,
        WatermelonSlice,
        Olive,
        Unknown,
    }
}
