namespace Main.CoreModule
{
    /// <summary>
    /// Hands out the mold meshes in turn, going back to the first after the last.
    /// </summary>
    public static class SequencedIndex
    {
        public static int Value { get; private set; } = -1;

        /// <summary>
        /// Moves to the next mesh and gives its index.
        /// </summary>
        public static int Increase => Value = (Value + 1) % MoldMeshProvider.Instance.Meshes.Count;
    }
}
