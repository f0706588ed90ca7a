namespace Main.LevelEditor
{
	/// <summary>
	/// What a drag does to the entity: moves it, or resizes it from a side.
	/// </summary>
	public enum EntityModificationMode
	{
		DEFAULT,
		Move,
		ResizeLeft,
		ResizeRight,
	}
}
