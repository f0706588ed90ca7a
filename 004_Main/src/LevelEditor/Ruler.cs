using UnityEngine;

namespace Main.LevelEditor
{
	// Token: 0x02000130 RID: 304
	public class Ruler : MonoBehaviour
	{
		private void Awake()
		{
		}
	}
}
