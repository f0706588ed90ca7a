namespace Main.CoreModule
{
    /// <summary>
    /// The order a spikes gate slams its pistons in.
    /// </summary>
    public enum SpikesGatePattern
    {
        Together,
        OneByOne,
        EveryOther,
    }
}
