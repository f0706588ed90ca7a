using Main.CoreModule;

public partial struct EntityRepresentation
{
    /// <summary>
    /// The kind of entity it describes.
    /// </summary>
    public EntitySO EntitySO => EntitySO.ByID(ID);
}
