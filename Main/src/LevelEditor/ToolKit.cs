using System;
using UnityEngine;

namespace Main.LevelEditor
{
	public static class ToolKit<T> where T : Tool
	{
		/// <summary>
		/// Creates one instance per tool type on first use, a component on its own object so that
		/// it wakes, and reuses it afterward.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (ToolKit<T>.instance == null)
				{
					ToolKit<T>.instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return ToolKit<T>.instance;
			}
		}

		private static T instance;
	}
}
