namespace Main.CoreModule
{
    /// <summary>
    /// A texture that a bomb spawner puts on the popsicles it hits.
    /// </summary>
    public enum TextureBomb
    {
        Dots,
        Stripes,
    }
}
