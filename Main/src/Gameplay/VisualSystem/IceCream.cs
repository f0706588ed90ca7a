namespace Main.Gameplay.VisualSystem
{
    /// <summary>
    /// Ice cream of one colour, as a cone holds it.
    /// </summary>
    public interface IceCream
    {
        int ColorID { get; }
    }
}
