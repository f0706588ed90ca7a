namespace Main.CoreModule
{
    /// <summary>
    /// What a tower block gives: a coins multiplier, or death.
    /// </summary>
    public enum BlockReward
    {
        Coins2X,
        Coins3X,
        Coins4X,
        Coins5X,
        Coins10X,
        Coins25X,
        Coins50X,
        Death,
    }
}
