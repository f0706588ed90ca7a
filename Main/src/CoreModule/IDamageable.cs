namespace Main.CoreModule
{
    /// <summary>
    /// Marks what hazards can hurt.
    /// </summary>
    public interface IDamageable
    {
    }
}
