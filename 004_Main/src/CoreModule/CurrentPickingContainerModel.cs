namespace Main.CoreModule
{
    /// <summary>
    /// Which of the player's containers a picked-up item goes into.
    /// </summary>
    public class CurrentPickingContainerModel
    {
        public static CurrentPickingContainerModel Instance { get; } = new CurrentPickingContainerModel();

        /// <summary>
        /// A mold is always taken: it becomes the next container on the player's stack.
        /// </summary>
        public bool AllowContainer(Sauce sauceType, PopsicleType moldType, out int index)
        {
            index = Player.Instance.Length;
            return true;
        }
    }
}
