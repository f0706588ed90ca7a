using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// A UI element that can open links.
    /// </summary>
    public class ClickableElement : MonoBehaviour
    {
        protected bool droppable;

        protected void OpenURLInBrowser(string url)
        {
            Application.OpenURL(url);
        }
    }
}
