/*
 * Debug controls for the game: with Left Control held, keys change the saved level, gold level,
 * coins or unlocks through StateManager, and most of them then reload the "Game" scene so the
 * change is shown. The first Debugger to wake is kept across scene loads and any later copy
 * destroys itself. After every scene load it rewrites a level label from
 * StateManager.CurrentLevel. Levels are held between 33 and 786, and the gold level between 1 and
 * 10.
 */
using Main.CoreModule;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Main.DebugModule
{
	public partial class Debugger : MonoBehaviour
	{
		/// <summary>
		/// Toggles the child text found in Awake, which starts hidden.
		/// </summary>
		public void ShowMaxDebugger()
		{
			this.active = !this.active;
			this.txt.gameObject.SetActive(this.active);
		}

		public void HardReset()
		{
			StateManager.HardReset();
			SceneManager.LoadScene("Game");
		}

		/// <summary>
		/// Steps up one level and sets the gold level back to 1. At 786 the level stays at 786 and
		/// the gold level becomes 10.
		/// </summary>
		public void NextLevel()
		{
			int level = StateManager.CurrentLevel;
			if (level < 786)
			{
				level++;
				StateManager.TargetGoldLevel = 1;
			}
			else
			{
				level = 786;
				StateManager.TargetGoldLevel = 10;
			}
			StateManager.CurrentLevel = level;
			StateManager.Update();
			SceneManager.LoadScene("Game");
		}

		/// <summary>
		/// Steps down one level with the gold level at 1. At 33 or below, level and gold level are
		/// written back unchanged, but the scene still reloads.
		/// </summary>
		public void PreviousLevel()
		{
			int level = StateManager.CurrentLevel;
			if (level > 33)
			{
				level--;
				StateManager.TargetGoldLevel = 1;
			}
			StateManager.CurrentLevel = level;
			StateManager.Update();
			SceneManager.LoadScene("Game");
		}

		/// <summary>
		/// Treats the gold level as a counter inside the level. Level 40 with gold 10 becomes level
		/// 41 with gold 1, and level 786 with gold 10 stays as it is.
		/// </summary>
		public void NextGoldLevel()
		{
			int targetGoldLevel = StateManager.TargetGoldLevel;
			int level = StateManager.CurrentLevel;
			if (targetGoldLevel < 10)
			{
				targetGoldLevel++;
			}
			else if (level < 786)
			{
				targetGoldLevel = 1;
				level++;
			}
			StateManager.TargetGoldLevel = targetGoldLevel;
			StateManager.CurrentLevel = level;
			StateManager.Update();
			SceneManager.LoadScene("Game");
		}

		/// <summary>
		/// Mirror of NextGoldLevel. Level 41 with gold 1 becomes level 40 with gold 10, and level
		/// 33 with gold 1 stays as it is.
		/// </summary>
		public void PreviousGoldLevel()
		{
			int targetGoldLevel = StateManager.TargetGoldLevel;
			int level = StateManager.CurrentLevel;
			if (targetGoldLevel > 1)
			{
				targetGoldLevel--;
			}
			else if (level > 33)
			{
				targetGoldLevel = 10;
				level--;
			}
			StateManager.TargetGoldLevel = targetGoldLevel;
			StateManager.CurrentLevel = level;
			StateManager.Update();
			SceneManager.LoadScene("Game");
		}

		/// <summary>
		/// Repeats single gold steps once per unit of shiftAmount, and steps at a bound do nothing.
		/// Level 40 with gold 8 shifted by 5 goes 9, 10, then level 41 with 1, 2, 3. A shift of 0
		/// changes nothing but still reloads.
		/// </summary>
		public void ShiftLevels(int shiftAmount)
		{
			int targetGoldLevel = StateManager.TargetGoldLevel;
			int level = StateManager.CurrentLevel;
			if (shiftAmount > 0)
			{
				for (int i = 0; i < shiftAmount; i++)
				{
					if (targetGoldLevel < 10)
					{
						targetGoldLevel++;
					}
					else if (level < 786)
					{
						targetGoldLevel = 1;
						level++;
					}
				}
			}
			else
			{
				for (int j = 0; j > shiftAmount; j--)
				{
					if (targetGoldLevel > 1)
					{
						targetGoldLevel--;
					}
					else if (level > 33)
					{
						targetGoldLevel = 10;
						level--;
					}
				}
			}
			StateManager.TargetGoldLevel = targetGoldLevel;
			StateManager.CurrentLevel = level;
			StateManager.Update();
			SceneManager.LoadScene("Game");
		}

		public void MaxMoney()
		{
			StateManager.AddCoins(10000, false);
		}

		private void Awake()
		{
			if (Debugger.instance)
			{
				Object.Destroy(base.gameObject);
				return;
			}
			Debugger.instance = this;
			Object.DontDestroyOnLoad(base.gameObject);
			this.active = false;
			// The true argument also finds inactive children, which is needed because the text is
			// hidden.
			this.txt = base.GetComponentInChildren<TextMeshProUGUI>(true);
			SceneManager.sceneLoaded += this.OnSceneLoaded;
		}

		/// <summary>
		/// This object survives scene loads, so the label is rewritten after every reload.
		/// </summary>
		private void OnSceneLoaded(Scene arg0, LoadSceneMode arg1)
		{
			this.lvltxtmsh.text = "Level: " + StateManager.CurrentLevel.ToString();
		}

		/// <summary>
		/// Unlocks themes 1 to 5 with costumes 1 to 10 each, gives every level from 33 to 786 gold
		/// 10, adds coins and sets each upgrade to 1. It then moves to the last level, saves and
		/// reloads.
		/// </summary>
		private void UnlockEverything()
		{
			for (int i = 1; i <= 5; i++)
			{
				StateManager.UnlockTheme(i);
				for (int j = 1; j <= 10; j++)
				{
					StateManager.UnlockCostume(i, j);
				}
			}
			StateManager.SetCostumeForTheme(1, 2);
			StateManager.SetCostumeForTheme(2, 2);
			StateManager.SetCostumeForTheme(3, 2);
			StateManager.SetCostumeForTheme(4, 2);
			StateManager.SetCostumeForTheme(5, 2);
			StateManager.EnableCostume(1, 1);
			StateManager.EnableCostume(2, 3);
			StateManager.EnableCostume(3, 6);
			StateManager.EnableCostume(4, 8);
			StateManager.EnableCostume(5, 9);
			StateManager.SelectedTheme = 1;
			for (int k = 33; k <= 786; k++)
			{
				StateManager.SetGoldLevel(k, 10);
			}
			StateManager.AddCoins(900000, false);
			UpgradesInfo.Shield = 1;
			UpgradesInfo.OfflineEarnings = 1;
			UpgradesInfo.PopsicleValue = 1;
			StateManager.CurrentLevel = 786;
			StateManager.TargetGoldLevel = 10;
			StateManager.Save();
			SceneManager.LoadScene("Game");
		}

		/// <summary>
		/// Shortcuts act only while Left Control is held. Each key fires once per press, and keys
		/// pressed in the same frame run in the order listed.
		/// </summary>
		private void Update()
		{
			if (Input.GetKey(KeyCode.LeftControl))
			{
				if (Input.GetKeyDown(KeyCode.Home))
				{
					this.HardReset();
				}
				if (Input.GetKeyDown(KeyCode.PageUp))
				{
					this.NextLevel();
				}
				if (Input.GetKeyDown(KeyCode.PageDown))
				{
					this.PreviousLevel();
				}
				if (Input.GetKeyDown(KeyCode.F1))
				{
					this.NextGoldLevel();
				}
				if (Input.GetKeyDown(KeyCode.F2))
				{
					this.PreviousGoldLevel();
				}
				if (Input.GetKeyDown(KeyCode.F4))
				{
					this.MaxMoney();
				}
				if (Input.GetKeyDown(KeyCode.F5))
				{
					this.UnlockEverything();
				}
				if (Input.GetKeyDown(KeyCode.F3))
				{
					this.ShiftLevels(5);
				}
				if (Input.GetKeyDown(KeyCode.End))
				{
					this.ShiftLevels(-5);
				}
			}
		}

		/// <summary>
		/// The first Debugger to wake; Awake destroys any later one.
		/// </summary>
		private static Debugger instance;

		[SerializeField]
		private TextMeshProUGUI lvltxtmsh;
	}
}
