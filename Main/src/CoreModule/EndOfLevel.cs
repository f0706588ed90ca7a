/*
 * Exposes the most recently awakened EndOfLevel through a static Instance.
 */
using UnityEngine;

namespace Main.CoreModule
{
    public class EndOfLevel : MonoBehaviour
    {
        public static EndOfLevel Instance;

        private void Awake()
        {
            Instance = this;
        }
    }
}
