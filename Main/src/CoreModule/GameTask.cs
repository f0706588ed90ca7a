namespace Main.CoreModule
{
    /// <summary>
    /// A piece of work, such as an effect, whose end is reported to the GameTaskTracker.
    /// </summary>
    public enum GameTask
    {
        VFX_POPSICLE_JUICE_DROP,
        VFX_POPSICLE_JUICE_SURFACE_BALANCE,
        VFX_POPSICLE_INSERT_ORNAMENT,
        VFX_POPSICLE_INSERT_TOPPING,
    }
}
