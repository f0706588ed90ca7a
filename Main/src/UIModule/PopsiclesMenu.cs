/*
 * Shows the popsicle menu in the main menu and hides it when gameplay starts, driven by
 * LevelManager and GameController events hooked in Start. Each frame it recolors the unlock button
 * and rewrites the unlocked count, using Game's unlockable item list and the player's coins. An
 * unlock takes the coins, picks a random locked popsicle, unlocks it through ItemManager, raises
 * PopsicleUnlocked, and then goes through SelectPopsicle, which returns to the main menu if needed
 * before raising PopsicleSelected. Other code reaches the menu through Instance and hears from it
 * through the static actions.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

using Main.CoreModule;

using UnityEngine.Events;


namespace Main.UIModule
{
    public class PopsiclesMenu : MonoBehaviour
    {
        [SerializeField]
        private GameObject content;
 
        [SerializeField]
        private GameObject unlockbuttonObject;
 
        /// <summary>
        /// Copied from Game.ItemUnlockCost in Awake; the affordability check, the deduction and the
        /// cost label all use this copy.
        /// </summary>
        private int unlockCost;
 
        /// <summary>
        /// Set in Awake to the menu that woke last.
        /// </summary>
        public static PopsiclesMenu Instance;

        public static System.Action MenuEnabled;
        public static System.Action<int> PopsicleSelected;
        public static System.Action<int> PopsicleUnlocked;
 
        [SerializeField]
        private Transform showcasePopsicleRotator;
 
        [SerializeField]
        private MeshFilter popsicleMF;
        [SerializeField]
        private MeshRenderer popsicleMR;
 
        [SerializeField]
        private Image unlockButtonImage;
 
        [SerializeField]
        private TextMeshProUGUI unlockCostTextMesh;
        [SerializeField]
        private TextMeshProUGUI unlockedCountTextMesh;
 
        [SerializeField]
        private Color unlockButtonEnabledColor;
 
        [SerializeField]
        private Color unlockButtonDisabledColor;
 
        /// <summary>
        /// Set by ShowcasePopsicle so that the next Update starts a second showcase routine with
        /// scale 0, one frame after the run with scale 0.25.
        /// </summary>
        private bool hasChangedPopsicle;

        public void EnableMenu()
        {
            content.SetActive(true);
            
            MenuEnabled?.Invoke();
        }

        public void DisableMenu()
        {
            content.SetActive(false);
        }
 
        /// <summary>
        /// A random locked popsicle is bought for the unlock cost, then shown and picked.
        /// </summary>
        public void UnlockPopsicle()
        {
            List<ItemInfo> locked = Game.GetAllUnlockableItems().FindAll(item => item.isLocked && item.ItemType == ItemType.Popsicle);
            // Nothing is charged when no popsicle is locked or the coins fall short; coins exactly
            // equal to the cost are enough.
            if (locked.Count == 0 || ItemManager.Instance.GetMoney() < unlockCost)
                return;
            // Random.Range with int bounds excludes the maximum, so with 3 locked popsicles the
            // index is 0, 1 or 2.
            ItemInfo popsicle = locked[Random.Range(0, locked.Count)];
            // Coins are taken before the unlock, as a negative amount passed to AddMoney, and the
            // spend is reported on the Store's CoinsSpentViaStore action.
            ItemManager.Instance.AddMoney(-unlockCost);
            Store.CoinsSpentViaStore?.Invoke(unlockCost);
            ItemManager.Instance.UnlockItem(popsicle);
            PopsicleUnlocked?.Invoke(popsicle.Value);
            ShowcasePopsicle(popsicle.Value);
            SelectPopsicle(popsicle.Value);
        }

        public void SelectPopsicle(int iD)
        {
            // A selection made outside the main menu first requests the return to it, and only
            // then raises PopsicleSelected.
            if (!LevelManager.Instance.IsInMainMenu())
                LevelManager.Instance.ReturnToMainMenu();
 
            PopsicleSelected?.Invoke(iD);
        }
 
        private void Awake()
        {
            Instance = this;
            unlockCost = Game.ItemUnlockCost;
 
            if (unlockCostTextMesh != null)
            {
                // The cost label is written once here, and only if one is assigned.
                unlockCostTextMesh.text = unlockCost.ToString();
            }
        }
 
        private void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so a destroyed menu is not kept.
            LevelManager.ReturnedToMainMenu += EnableMenu;
            GameController.StateUpdated += OnGameStateUpdated;
        }

        private void OnDestroy()
        {
            LevelManager.ReturnedToMainMenu -= EnableMenu;
            GameController.StateUpdated -= OnGameStateUpdated;
        }

        /// <summary>
        /// The menu goes as the run starts.
        /// </summary>
        private void OnGameStateUpdated(GameState gameState)
        {
            if (gameState == GameState.Gameplay)
                DisableMenu();
        }
 
        private void Update()
        {
            UpdateUnlockButtonColor();
            UpdateUnlockedCountTextMesh();
 
            if (hasChangedPopsicle)
            {
                hasChangedPopsicle = false;
                StartCoroutine(AnimateShowcaseRoutine(0));
            }
        }
 
        /// <summary>
        /// Unlocked popsicles out of all, the one the player starts with counted.
        /// </summary>
        private void UpdateUnlockedCountTextMesh()
        {
            List<ItemInfo> popsicles = Game.GetAllUnlockableItems().FindAll(item => item.ItemType == ItemType.Popsicle);
            // Both numbers add one for the starting popsicle, which is not in the unlockable list:
            // with 5 unlockable popsicles of which 2 are unlocked, the label reads 3/6.
            unlockedCountTextMesh.text = $"{popsicles.FindAll(item => !item.isLocked).Count + 1}/{popsicles.Count + 1}";
        }
 
        /// <summary>
        /// The unlock button shows whether the coins pay for a popsicle still locked.
        /// </summary>
        private void UpdateUnlockButtonColor()
        {
            // Uses the same test as the guard in UnlockPopsicle, so the enabled color shows
            // exactly when a press would buy.
            bool canUnlock = ItemManager.Instance.GetMoney() >= unlockCost && Game.GetAllUnlockableItems().Exists(item => item.isLocked && item.ItemType == ItemType.Popsicle);
            unlockButtonImage.color = canUnlock ? unlockButtonEnabledColor : unlockButtonDisabledColor;
        }
 
        private void ShowcasePopsicle(int id)
        {
            hasChangedPopsicle = true;
            // The run with scale 0.25 starts now; the flag adds the run with scale 0 on the next
            // frame.
            StartCoroutine(AnimateShowcaseRoutine(0.25f));
 
            // The money sound plays on each unlock.
            AudioModule.AudioPlayer.Instance.PlayClip(AudioModule.AudioManager.Instance.GetSFX(SFXType.Money));
        }
 
        private IEnumerator AnimateShowcaseRoutine(float scale)
        {
            yield break;
        }
    }
}
