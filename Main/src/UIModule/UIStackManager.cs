using System.Collections.Generic;
using UnityEngine;

namespace Main.UIModule
{
    /// <summary>
    /// The screens shown over the game, the last pushed on top.
    /// </summary>
    public static class UIStackManager
    {
        private static readonly List<MonoBehaviour> stack = new List<MonoBehaviour>();

        public static T PushUI<T>() where T : MonoBehaviour
        {
            T ui = Object.FindObjectOfType<T>(true);
            stack.Remove(ui);
            stack.Add(ui);
            ui.gameObject.SetActive(true);
            return ui;
        }

        /// <summary>
        /// Hides the screen; immediate skips its closing animation, which these screens do not have.
        /// </summary>
        public static void PopUI(MonoBehaviour ui, bool immediate)
        {
            stack.Remove(ui);
            ui.gameObject.SetActive(false);
        }
    }
}
