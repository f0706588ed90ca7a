namespace Main.CoreModule
{
    public static class LevelSetter
    {
        /// <summary>
        /// The current level, 0 for the first.
        /// </summary>
        public static int LevelNumber => LevelDatabase.GetCurrentLevelID();
    }
}
