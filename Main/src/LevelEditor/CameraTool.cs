namespace Main.LevelEditor
{
	/// <summary>
	/// Leaves the grid alone: the camera moves with the middle button and the wheel.
	/// </summary>
	public class CameraTool : Tool
	{
		public override string Name => "Camera";
	}
}
