namespace Main.CoreModule
{
    /// <summary>
    /// The loaded scene's level.
    /// </summary>
    public static class SceneDatabase
    {
        public static Level ActiveLevel { get; set; }
    }
}
