namespace Main.CoreModule
{
    /// <summary>
    /// The levels (0 for the first) that teach each station.
    /// </summary>
    public static class ProgressData
    {
        public const int FinishLineTutorialLevel = 0;
        public const int JuiceTutorialLevel = 1;
        public const int FlamethrowerTutorialLevel = 2;
        public const int IceCreamTutorialLevel = 3;
        public const int FruitsKitchenTutorialLevel = 4;
    }
}
