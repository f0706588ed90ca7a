using System;
using UnityEngine;

namespace Main.LevelEditor
{
	// Token: 0x02000131 RID: 305
	public static class ToolKit<T> where T : Tool
	{
		/// <summary>
		/// Creates one instance per tool type on first use through its parameterless constructor
		/// and reuses it afterward.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (ToolKit<T>.instance == null)
				{
					ToolKit<T>.instance = (Activator.CreateInstance(typeof(T)) as T);
				}
				return ToolKit<T>.instance;
			}
		}

		private static T instance;
	}
}
