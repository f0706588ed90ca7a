/*
 * Keeps the player's progress in one StateData object. It is read from the "_state" PlayerPrefs
 * entry as JSON when the class first loads, and Save or Update writes it back whole. Setters and
 * unlock methods change only the in-memory copy, so nothing persists until Save is called. The
 * current level and coins are not stored here: they pass through to LevelDatabase and ItemManager.
 * HardReset wipes every PlayerPrefs key and the upgrade values, then starts a fresh StateData.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Main.CoreModule
{
    /// <summary>
    /// The player's progress as the developer cheats change it: the level (LevelDatabase), the
    /// coins (ItemManager), and a record of themes, costumes and gold levels kept with SaveLoad.
    /// </summary>
    public static class StateManager
    {
        private const string Key = "_state";

        /// <summary>
        /// With no saved entry the defaults apply: TargetGoldLevel is 1 and all collections are
        /// empty.
        /// </summary>
        private static StateData state = SaveLoad.ExistsData(Key) ? JsonConvert.DeserializeObject<StateData>(SaveLoad.Load(Key)) : new StateData();

        public static int CurrentLevel
        {
            get => LevelDatabase.GetCurrentLevelID();
            set => LevelDatabase.SetCurrentLevelID(value);
        }

        public static int TargetGoldLevel
        {
            get => state.TargetGoldLevel;
            set => state.TargetGoldLevel = value;
        }

        public static int SelectedTheme
        {
            set => state.SelectedTheme = value;
        }

        /// <summary>
        /// The changes made are kept.
        /// </summary>
        public static void Update()
        {
            Save();
        }

        public static void Save()
        {
            SaveLoad.Save(Key, JsonConvert.SerializeObject(state));
        }

        /// <summary>
        /// Everything saved goes: the player starts over.
        /// </summary>
        public static void HardReset()
        {
            UnityEngine.PlayerPrefs.DeleteAll();
            UnityEngine.PlayerPrefs.Save();
            UpgradesInfo.Shield = 0;
            UpgradesInfo.OfflineEarnings = 0;
            UpgradesInfo.PopsicleValue = 0;
            UpgradesInfo.OfflineEarningsEnabled = false;
            // The new state is not saved here, so "_state" stays absent until the next Save, and a
            // restart before then also loads the defaults.
            state = new StateData();
        }

        public static void AddCoins(int amount, bool animate)
        {
            ItemManager.Instance.AddMoney(amount);
        }

        public static void UnlockTheme(int theme)
        {
            // A HashSet, so unlocking the same theme twice keeps one entry.
            state.Themes.Add(theme);
        }

        public static void UnlockCostume(int theme, int costume)
        {
            // Costumes are keyed by text, so theme 2 with costume 5 is stored as "2/5".
            state.Costumes.Add($"{theme}/{costume}");
        }

        public static void SetCostumeForTheme(int theme, int costume)
        {
            // Assigning through the indexer replaces any costume already set for that theme.
            state.CostumeForTheme[theme] = costume;
        }

        public static void EnableCostume(int theme, int costume)
        {
            state.EnabledCostumes[theme] = costume;
        }

        public static void SetGoldLevel(int level, int goldLevel)
        {
            state.GoldLevels[level] = goldLevel;
        }

        private class StateData
        {
            public int TargetGoldLevel = 1;
            public int SelectedTheme;
            public HashSet<int> Themes = new HashSet<int>();
            public HashSet<string> Costumes = new HashSet<string>();
            public Dictionary<int, int> CostumeForTheme = new Dictionary<int, int>();
            public Dictionary<int, int> EnabledCostumes = new Dictionary<int, int>();
            public Dictionary<int, int> GoldLevels = new Dictionary<int, int>();
        }
    }
}
