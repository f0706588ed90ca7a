using UnityEngine;
using UnityEngine.SceneManagement;

namespace Main.InputModule
{
    public class InputProcessorInitializer : MonoBehaviour
    {
        /// <summary>
        /// Sets up the input processor when this object wakes.
        /// </summary>
        private void Awake()
        {
        }
    }
}
