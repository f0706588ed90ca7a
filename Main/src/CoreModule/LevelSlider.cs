using UnityEngine;
using UnityEngine.UI;

namespace Main.CoreModule
{
    /// <summary>
    /// The HUD's progress bar: the first half fills as the runner goes down the runway, the second
    /// half as it clears the finish line's steps.
    /// </summary>
    public class LevelSlider : MonoBehaviour
    {
        public static LevelSlider Instance;

        [SerializeField] private Image fill;

        private Transform runner;

        public void IncreaseFillAmount(float amount)
        {
            fill.fillAmount = Mathf.Max(fill.fillAmount, amount);
        }

        /// <summary>
        /// The bar follows the runner a freezer swapped in.
        /// </summary>
        public void UpdateSliderPlayerReplaced(GameObject player)
        {
            runner = player.transform;
        }

        private void Awake()
        {
            Instance = this;
            fill.fillAmount = 0f;
        }

        private void Update()
        {
            if (runner == null)
            {
                runner = Player.Instance.transform;
            }
            IncreaseFillAmount(Mathf.Clamp01(runner.position.z / LevelManager.Instance.zMax) * 0.5f);
        }
    }
}
