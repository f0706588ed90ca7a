namespace Main.CoreModule
{
    /// <summary>
    /// A popsicle's mold shape; its value is the index into the popsicle's part lists.
    /// </summary>
    public enum PopsicleType
    {
    }
}
