namespace Main.Extensions
{
    /// <summary>
    /// Which way a MoveTo bows on its way.
    /// </summary>
    public enum Direction
    {
        Up,
    }
}
