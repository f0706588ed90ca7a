using DG.Tweening;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// The in-level messages: the first level's "bite me" text and the bottom bar message.
    /// </summary>
    public class GameUI : MonoBehaviour
    {
        public static GameUI Instance;

        [SerializeField] private GameObject biteMeText;
        [SerializeField] private CanvasGroup bottomBarMessage;

        public void ShowBiteMeText()
        {
            biteMeText.SetActive(true);
        }

        public void FadeOutBottomBarMessage()
        {
            DOTween.To(() => bottomBarMessage.alpha, alpha => bottomBarMessage.alpha = alpha, 0f, 0.5f);
        }

        private void Awake()
        {
            Instance = this;
        }
    }
}
