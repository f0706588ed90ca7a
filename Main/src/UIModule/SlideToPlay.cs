/*
 * Moves a UI element in a looping orbit around its anchor while spinning it, and hides it once the
 * game is won or settings open.
 */
using Main.CoreModule;
using UnityEngine;

namespace Main.UIModule
{
    public class SlideToPlay : MonoBehaviour
    {
        [SerializeField] private float speed = 0.25f;
        [SerializeField] private float rotationSpeed = 150.0f;
        [SerializeField] private float offset = 50.0f;
        [SerializeField] private float angle = 90.0f;

        private RectTransform rectTransform = null;

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        private void OnEnable()
        {
            GameController.StateUpdated += OnGameStateUpdated;
            OnGameStateUpdated(GameController.Instance.State);
        }

        private void OnDisable()
        {
            GameController.StateUpdated -= OnGameStateUpdated;
        }

        private void OnGameStateUpdated(GameState gameState)
        {
            // Nothing here re-enables it; deactivating also triggers OnDisable, which
            // unsubscribes.
            if (gameState == GameState.GameWin || gameState == GameState.Settings)
                gameObject.SetActive(false);
        }

        void Update()
        {
            // The spin uses scaled deltaTime while the orbit below uses unscaled time, so pausing
            // stops only the spin.
            rectTransform.Rotate(new Vector3(0.0f, 0.0f, 1.0f), rotationSpeed * Time.deltaTime);

            // Each position is the sum of two circles of radius offset, so it stays within 2 ×
            // offset of the anchor; with the defaults the second circle turns at (π/2)/0.25 = 2π
            // rad/s, one lap per second.
            float xPos = Mathf.Cos(Time.unscaledTime / speed * Mathf.Sin(Time.unscaledTime)) * offset +
                         Mathf.Cos(Time.unscaledTime / speed * (angle * Mathf.Deg2Rad)) * offset;
            float yPos = Mathf.Sin(Time.unscaledTime / speed * Mathf.Sin(Time.unscaledTime)) * offset +
                         Mathf.Sin(Time.unscaledTime / speed * (angle * Mathf.Deg2Rad)) * offset;

            rectTransform.anchoredPosition = new Vector2(xPos, yPos);
        }
    }
}
