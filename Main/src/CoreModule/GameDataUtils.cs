namespace Main.CoreModule
{
    /// <summary>
    /// The orders popsicles are made to, one per stick.
    /// </summary>
    public static class GameDataUtils
    {
        public static PopsicleOrder[] PopsicleOrders { get; } =
        {
            new PopsicleOrder(0),
            new PopsicleOrder(1),
            new PopsicleOrder(2),
            new PopsicleOrder(3),
        };
    }
}
