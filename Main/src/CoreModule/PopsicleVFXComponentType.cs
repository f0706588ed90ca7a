namespace Main.CoreModule
{
    /// <summary>
    /// A part of a popsicle that its effects work on.
    /// </summary>
    public enum PopsicleVFXComponentType
    {
        MESH_RENDERER,
    }
}
