using TMPro;

namespace Main.UIModule
{
    /// <summary>
    /// Brings HUD texts in and out; a text animated out stays on only when asked to.
    /// </summary>
    public class HudManager
    {
        public static HudManager Instance { get; } = new HudManager();

        public enum TextAnimation
        {
            Load,
        }

        public void AnimateTextIn(TextMeshProUGUI textMesh, TextAnimation animation, bool activate)
        {
            textMesh.gameObject.SetActive(activate);
        }

        public void AnimateTextOut(TextMeshProUGUI textMesh, TextAnimation animation, bool keepActive)
        {
            textMesh.gameObject.SetActive(keepActive);
        }
    }
}
