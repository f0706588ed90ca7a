using Main.AdsModule;
using Main.CoreModule;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Main.UIModule
{
    public partial class RemoveAdsButton : MonoBehaviour
    {
        /// <summary>
        /// Only the first instance claims the static, and later instances leave it unchanged.
        /// </summary>
        public static RemoveAdsButton Instance;
        
        
        [SerializeField] private GameObject content;
        [SerializeField] private RectTransform rectTransform;
        [SerializeField] private Transform iconTransform;
        [SerializeField] private CanvasGroup iconCanvasGroup;

        public void OnClick() => IAPManager.Instance.BuyNoAds();

        private void Awake()
        {
            if (Instance == null)
                Instance = this;
        }

        private void OnEnable()
        {
            GameController.StateUpdated += OnGameStateUpdated;
            FenbeMexLogManager.Instance.NoAdsBought += OnAdsRemoved;
            LevelManager.Instance.LoadSceneStarted += Hide;
        }

        private void OnDisable()
        {
            GameController.StateUpdated -= OnGameStateUpdated;
            FenbeMexLogManager.Instance.NoAdsBought -= OnAdsRemoved;
            LevelManager.Instance.LoadSceneStarted -= Hide;
        }

        /// <summary>
        /// The button is hidden while IAP initializes. In every other state it shows only in the
        /// main menu, and never once the ads are removed.
        /// </summary>
        private void OnGameStateUpdated(GameState gameState)
        {
            if (gameState == GameState.Initializing)
                content.SetActive(false);
            else
                content.SetActive(LevelManager.Instance.IsInMainMenu() && !PurchaseModule.PurchaseModule.Instance.AdsRemoved);
        }

        /// <summary>
        /// After a no-ads purchase the button stays hidden.
        /// </summary>
        private void OnAdsRemoved()
        {
            content.SetActive(false);
        }
    }
}
