namespace Main.CoreModule
{
    /// <summary>
    /// The keys of the sound effects (AudioManager finds each clip under Resources/SFX by its key).
    /// </summary>
    public static class SFXType
    {
        public const string Attach_Ornament_Hammer = "Attach_Ornament_Hammer";
        public const string Money = "Money";
        public const string SwipeOpen = "SwipeOpen";
        public const string SwipeClose = "SwipeClose";
        public const string ToggleClick = "ToggleClick";

        public static class Popsicle
        {
            public static class Fruits
            {
                public const string DropOnMold = "Popsicle_Fruits_DropOnMold";
                public const string DropOnMoldMore = "Popsicle_Fruits_DropOnMoldMore";
            }
        }
    }
}
