using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

using Main.CoreModule;

using UnityEngine.Events;


namespace Main.UIModule
{
    /// <summary>
    /// Main-menu popsicle picker; exposes a static Instance set in Awake, so only one live copy is
    /// expected per scene.
    /// </summary>
    public class PopsiclesMenu : MonoBehaviour
    {
        [SerializeField]
        private GameObject content;
 
        [SerializeField]
        private GameObject unlockbuttonObject;
 
        private int unlockCost;
 
        public static PopsiclesMenu Instance;

        /// <summary>
        /// Static events outlive any instance; subscribers must unhook themselves or they keep
        /// firing after a scene reload.
        /// </summary>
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
 
        public void UnlockPopsicle()
        {
        }

        public void SelectPopsicle(int iD)
        {
            // Picking a popsicle mid-level first returns to the main menu, so listeners always see
            // the selection from the menu state.
            if (!LevelManager.Instance.IsInMainMenu())
                LevelManager.Instance.ReturnToMainMenu();
 
            PopsicleSelected?.Invoke(iD);
        }
 
        private void Awake()
        {
            Instance = this;
 
            // unlockCost is never assigned here, so this shows its default of 0 unless set
            // elsewhere before Awake.
            if (unlockCostTextMesh != null)
            {
                unlockCostTextMesh.text = unlockCost.ToString();
            }
        }
 
        private void Start()
        {
            // Subscribed in Start and never removed, so the static event keeps a reference to this
            // menu after it is destroyed.
            LevelManager.ReturnedToMainMenu += EnableMenu;
        }
 
        private void Update()
        {
            UpdateUnlockButtonColor();
            UpdateUnlockedCountTextMesh();
 
            // The flag lets ShowcasePopsicle request a second animation pass on the next frame; it
            // is cleared before starting so only one pass runs per request.
            if (hasChangedPopsicle)
            {
                hasChangedPopsicle = false;
                StartCoroutine(AnimateShowcaseRoutine(0));
            }
        }
 
        private void UpdateUnlockedCountTextMesh()
        {
        }
 
        private void UpdateUnlockButtonColor()
        {
        }
 
        private void ShowcasePopsicle(int id)
        {
            // Two coroutines run: one at scale 0.25 now and, via the flag, one at scale 0 on the
            // next Update.
            hasChangedPopsicle = true;
            StartCoroutine(AnimateShowcaseRoutine(0.25f));
 
            AudioAgent.Instance.PlayMoneyEffect();
        }
 
        private IEnumerator AnimateShowcaseRoutine(float scale)
        {
            yield break;
        }
    }
}
