/*
 * A component whose empty Awake runs no logic at startup.
 */
using UnityEngine;

namespace Main.LevelEditor
{
	public class Ruler : MonoBehaviour
	{
		private void Awake()
		{
		}
	}
}
