/*
 * Covers a scene change with a full-screen overlay. Transition fades the overlay in, loads the
 * Game scene, then fades the overlay out, and IsShowing stays true throughout. Instance keeps the
 * first handler created.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Main.CoreModule {
    public class TransitionsHandler : MonoBehaviour {
         
        public static TransitionsHandler Instance;
        [SerializeField] private Image overlay;
        public bool IsShowing { get; private set; }
        public void Transition(LevelType levelType) {
            StartCoroutine(TransitionRoutine(levelType));
        }
        
        private void Awake() {
            if (Instance == null) Instance = this;
        }
        
        /// <summary>
        /// The overlay fades in, the game scene loads the level under it, then the overlay fades out.
        /// </summary>
        private IEnumerator TransitionRoutine(LevelType levelType) {
            IsShowing = true;
            overlay.gameObject.SetActive(true);
            yield return FadeRoutine(1f);
            SceneManager.LoadScene("Game");
            yield return FadeRoutine(0f);
            overlay.gameObject.SetActive(false);
            IsShowing = false;
        }

        private IEnumerator FadeRoutine(float targetAlpha) {
            // Alpha moves by unscaledDeltaTime/0.25 each frame, so a full fade takes about a
            // quarter second even while time is scaled or paused. At 60 fps each step is about
            // 0.067.
            const float fadeDuration = 0.25f;
            Color color = overlay.color;
            // The exact comparison ends the loop because MoveTowards lands exactly on the target
            // instead of overshooting it.
            while (color.a != targetAlpha) {
                yield return null;
                color.a = Mathf.MoveTowards(color.a, targetAlpha, Time.unscaledDeltaTime / fadeDuration);
                overlay.color = color;
            }
        }
    }
}
