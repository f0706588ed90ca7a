/*
 * Fruit kinds, numbered by declaration order from Mango as 0 to Strawberry as 22, so inserting a
 * name shifts every later value. Unknown sits at 20, not at the end.
 */
namespace Main.CoreModule
{
    /// <summary>
    /// A fruit that a kitchen cuts onto popsicles.
    /// </summary>
    public enum Fruit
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
        GrapeRed,
        Pineapple,
        SwedishBerryBig,
        WatermelonSlice,
        Olive,
        Unknown,
        BerryMix,
        Strawberry,
    }
}
