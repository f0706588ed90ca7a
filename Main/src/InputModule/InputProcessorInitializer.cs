/*
 * Adds the touch processor on mobile platforms and the mouse processor elsewhere, so one
 * InputProcessor runs on this GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Main.InputModule
{
    public class InputProcessorInitializer : MonoBehaviour
    {
        private void Awake()
        {
            if (Application.isMobilePlatform)
            {
                gameObject.AddComponent<MobileInputProcessor>();
            }
            else
            {
                gameObject.AddComponent<StandaloneInputProcessor>();
            }
        }
    }
}
