using System.IO;
using UnityEngine;

namespace Main.LevelEditor
{
	/// <summary>
	/// Where the editor keeps the levels it saves (Levels under the save data); the game loads an
	/// edited level from there.
	/// </summary>
	public static class EditorFileSystem
	{
		public static string LevelsDirectory => Path.Combine(Application.persistentDataPath, "Levels");

		public static void Init()
		{
			Directory.CreateDirectory(LevelsDirectory);
		}
	}
}
